/*
 * Shows a minus sign as a user control whose text size depends on its nesting level.
 */
using System.Windows.Controls;

namespace MathML.Render.Core.Symbols.GraphItems
{
    /// <summary>
    /// SubtractSymbol.xaml 的交互逻辑
    /// </summary>
    public partial class SubtractSymbol : UserControl
    {
        public SubtractSymbol(int lv)
        {
            InitializeComponent();
            // With level 2 the size is 40 - 2*5 = 30.
            this.tb_Symbol.FontSize = Config.GetFontSize(lv);
        }
    }
}
