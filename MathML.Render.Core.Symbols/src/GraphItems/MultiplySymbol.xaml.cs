using System.Windows;
using System.Windows.Controls;

namespace MathML.Render.Core.Symbols.GraphItems
{
    /// <summary>
    /// MultiplySymbol.xaml 的交互逻辑
    /// </summary>
    public partial class MultiplySymbol : UserControl
    {
        public MultiplySymbol(int lv)
        {
            InitializeComponent();
            this.tb_Symbol.FontSize=Config.GetFontSize(lv) ;
        }
    }
}
