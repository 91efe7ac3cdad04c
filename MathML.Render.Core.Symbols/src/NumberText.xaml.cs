/*
 * Renders a MathML number element as text, sized by nesting level. After each arrange it reports
 * the middle of its text block as a center line that parent layouts use to align it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// NumberText.xaml 的交互逻辑
    /// </summary>
    public partial class NumberText : BaseControl
    {
        public NumberText(string source, int lv)
            : base(source, lv)
        {
            InitializeComponent();
        }
        protected override void OnInitData()
        {
            base.OnInitData();
            tb_mn.FontSize = Config.GetFontSize(this.Level);
            if (this.Source != null)
            {
                // Value concatenates all text nodes under the element, so child markup is reduced
                // to plain text.
                tb_mn.Text = System.Xml.Linq.XElement.Parse(this.Source).Value;
            }
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeBounds)
        {
            Size size = base.ArrangeOverride(arrangeBounds);

            // ActualHeight comes from the arrange that base.ArrangeOverride has just run; adding
            // both margins gives the full outer height, which is then halved.
            this.CenterLineHeight = (this.tb_mn.ActualHeight +
                this.tb_mn.Margin.Top + this.tb_mn.Margin.Bottom) / 2;
            return size;
        }
    }
}
