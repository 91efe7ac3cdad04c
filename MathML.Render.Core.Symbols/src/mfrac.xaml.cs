/*
 * Stacks a numerator over a 1-unit-high black border over a denominator, building both from the
 * markup's two child elements at the fraction's own level. CenterLineHeight lands on the middle of
 * that border, so in a row the fraction bar lines up with its neighbours' center lines.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;


namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// mfrac.xaml 的交互逻辑
    /// </summary>
    public partial class mfrac : BaseControl
    {
        public mfrac(string source, int lv)
            : base(source, lv)
        {
            InitializeComponent();
        }

        protected override void OnInitData()
        {
            base.OnInitData();
            //字符串转为XML后获取到的所有节点
            var ChildNodes = XElement.Parse(this.Source).Elements().ToList();

            // Only two-child markup is filled; the second element becomes the denominator and the
            // first the numerator. Each goes into its own slot, so the order in which they are
            // created does not matter.
            if (ChildNodes.Count() == 2)
            {
                //分母
                var isSuccess = false;
                var denominator_control = SymbolFactory.CreateSymbol(ChildNodes[1].Name.ToString().Trim(), ChildNodes[1], this.Level, out isSuccess);
                if (isSuccess)
                {
                    content2.Content = denominator_control;
                }
                //分子
                isSuccess = false;
                var numerator_control = SymbolFactory.CreateSymbol(ChildNodes[0].Name.ToString().Trim(), ChildNodes[0], this.Level, out isSuccess);
                if (isSuccess)
                {
                    content1.Content = numerator_control;
                }
            }
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size = base.ArrangeOverride(arrangeBounds);
            // Numerator top margin plus numerator height plus half the bar; a 30-high numerator
            // with no margin gives 30 + 0.5 = 30.5.
            this.CenterLineHeight = content1.Margin.Top + content1.ActualHeight + line.ActualHeight / 2;
            return size;
        }
    }
}
