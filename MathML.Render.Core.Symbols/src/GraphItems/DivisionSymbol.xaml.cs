/*
 * Shows a fixed ÷ glyph sized by Config for level lv. As a plain UserControl it has no
 * CenterLineHeight for rows to align on.
 */
using System.Windows;
using System.Windows.Controls;

namespace MathML.Render.Core.Symbols.GraphItems
{
    /// <summary>
    /// DivisionSymbol.xaml 的交互逻辑
    /// </summary>
    public partial class DivisionSymbol : UserControl
    {
        public DivisionSymbol(int lv)
        {
            InitializeComponent();
            this.tb_Symbol.FontSize=Config.GetFontSize(lv) ;
        }
    }
}
