/*
 * Lays out a table cell with the same steps as the row control. Each child element of the markup
 * becomes a control one level deeper, placed left to right, and elements the factory fails to
 * build are skipped. When arranging, each BaseControl child is lowered by a top margin until its
 * center line meets the cell's largest center line, which the cell then reports as its own.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// mtd.xaml 的交互逻辑
    /// </summary>
    public partial class MathTableCell : BaseControl
    {
        public MathTableCell(string source, int lv)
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
                // With child center lines of 8 and 20, the maximum is 20, so the top margins
                // become 12 and 0. The left, right and bottom margins are kept.
                centerLineH=panel.Children.OfType<BaseControl>().Max(o=>o.CenterLineHeight);
                foreach (var item in panel.Children.OfType<BaseControl>())
                {
                    item.Margin = new Thickness(item.Margin.Left, centerLineH - item.CenterLineHeight, item.Margin.Right, item.Margin.Bottom);
                }
            }
            
           
            // An empty cell reports 0.
            this.CenterLineHeight = centerLineH;
            return size;
            
        }
    }
}
