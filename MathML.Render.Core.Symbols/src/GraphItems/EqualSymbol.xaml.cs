/*
 * Shows an equals sign as a user control whose text size depends on its nesting level.
 */
using System.Windows.Controls;

namespace MathML.Render.Core.Symbols.GraphItems
{
    /// <summary>
    /// EqualSymbol.xaml 的交互逻辑
    /// </summary>
    public partial class EqualSymbol : UserControl
    {
        public EqualSymbol(int lv)
        {
            InitializeComponent();
            // Config.GetFontSize gives 40 at level 0, then 5 less per level, never below 5.
            this.tb_Symbol.FontSize = Config.GetFontSize(lv);
        }
    }
}
