/*
 * Lays out a row. Each child element of the markup becomes a control one level deeper, appended
 * left to right, and elements the factory reports it could not build are dropped. When arranging,
 * each BaseControl child gets a top margin that lowers it until its center line matches the
 * largest center line in the row, and the row reports that value as its own.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// mrow.xaml 的交互逻辑
    /// </summary>
    public partial class MathRow : BaseControl
    {
        public MathRow(string source, int lv)
            : base(source, lv)
        {
            InitializeComponent();
        }
        protected override void OnInitData()
        {
            base.OnInitData();
            //字符串转为XML后获取到的所有节点
            var ChildNodes = XElement.Parse(this.Source).Elements().ToList();
            var isSuccess = false;
            BaseControl control = null;
            foreach (var node in ChildNodes)
            {
                isSuccess = false;
                // Each child is built at Level + 1 and added only if CreateSymbol reports success.
                control = SymbolFactory.CreateSymbol(node.Name.ToString().Trim(), node, this.Level + 1, out isSuccess);
                if (isSuccess)
                {
                    this.panel.Children.Add(control);
                } 
            }
        }
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size size = base.ArrangeOverride(arrangeBounds);
            double centerLineH = 0;
            if (this.panel.Children.Count>0)
            {
                // Take center lines of 10 and 16: the maximum is 16, so the first child gets a top
                // margin of 6 and the second 0. Only the top margin is replaced; left, right and
                // bottom are kept.
                centerLineH=panel.Children.OfType<BaseControl>().Max(o=>o.CenterLineHeight);
                foreach (var item in panel.Children.OfType<BaseControl>())
                {
                    item.Margin = new Thickness(item.Margin.Left, centerLineH - item.CenterLineHeight, item.Margin.Right, item.Margin.Bottom);
                }
            }
            
           
            // An empty row reports 0.
            this.CenterLineHeight = centerLineH;
            return size;
            
        }
    }
}
