/*
 * Shows a fixed + glyph sized by Config for level lv. As a plain UserControl it has no
 * CenterLineHeight for rows to align on.
 */
using System.Windows;
using System.Windows.Controls;

namespace MathML.Render.Core.Symbols.GraphItems
{
    /// <summary>
    /// AddSymbol.xaml 的交互逻辑
    /// </summary>
    public partial class AddSymbol : UserControl
    {
        public AddSymbol(int lv)
        {
            InitializeComponent();
            this.tb_Symbol.FontSize=Config.GetFontSize(lv) ;
        }
    }
}
