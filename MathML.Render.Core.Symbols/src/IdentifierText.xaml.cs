/*
 * Renders a MathML identifier element as text. The XML source is parsed once the data is
 * initialised, and after each arrange the control reports half the text block's outer height as
 * its center line, so that parents can align it with siblings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Windows.Media.Effects;

namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// IdentifierText.xaml 的交互逻辑
    /// </summary>
    public partial class IdentifierText : BaseControl
    {
        public IdentifierText(string source, int lv)
            : base(source, lv)
        {
            InitializeComponent();
        }

        protected override void OnInitData()
        {
            base.OnInitData();
            // The font size is applied even when Source is null, so an empty control still gets
            // the height for its level.
            tb_mi.FontSize = Config.GetFontSize(this.Level);
            if (this.Source != null)
            {
                // Value joins the text of the element and all its descendants, so any nested
                // markup is flattened into one string.
                tb_mi.Text = System.Xml.Linq.XElement.Parse(this.Source).Value;
            }
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeBounds)
        {
            Size size = base.ArrangeOverride(arrangeBounds);

            // The center line is half of the text block's height plus its top and bottom margins,
            // e.g. (40 + 2 + 2) / 2 = 22.
            this.CenterLineHeight = (this.tb_mi.ActualHeight +
                this.tb_mi.Margin.Top + this.tb_mi.Margin.Bottom) / 2;
            return size;
        }
    }
}
