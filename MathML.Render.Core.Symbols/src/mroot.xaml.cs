/*
 * Draws a root. The markup's first child becomes the radicand inside a grid that also holds a
 * five-segment path, and the second child, built one level deeper, becomes the index in the column
 * to its left. Arranging sets the margins, sizes the path to the radicand grid and takes its
 * corner points from Config, so the sign stretches with its contents. CenterLineHeight is the
 * middle of the radicand grid after it is pushed down below a tall index.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// mroot.xaml 的交互逻辑
    /// </summary>
    public partial class mroot : BaseControl
    {
        public mroot(string source, int lv)
            : base(source, lv)
        {
            InitializeComponent();
        }
        protected override void OnInitData()
        {
            base.OnInitData();
            //字符串转为XML后获取到的所有节点
            var ChildNodes = XElement.Parse(this.Source).Elements().ToList();
            if (ChildNodes.Count() == 2)
            {

                var isSuccess = false;
                var base_control = SymbolFactory.CreateSymbol(ChildNodes[0].Name.ToString().Trim(), ChildNodes[0], this.Level, out isSuccess);
                if (isSuccess)
                {
                    content1.Content = base_control;
                }
                isSuccess = false;
                var power_control = SymbolFactory.CreateSymbol(ChildNodes[1].Name.ToString().Trim(), ChildNodes[1], this.Level + 1, out isSuccess);
                if (isSuccess)
                {
                    content2.Content = power_control;
                }
            }

        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size size = base.ArrangeOverride(arrangeBounds);
            // The radicand is indented past Config.SqrtBaseWidth plus 4 and starts 4 below the
            // top, leaving room for the sign's strokes around it.
            content1.Margin = new Thickness(Config.SqrtBaseWidth + 4, 4, 1, 0);
            // This is the same rule as the superscript, but at 40%. A 20-high index over a 40-high
            // radicand grid gives 20 - 16 = 4 down; a negative result is clamped to 0.
            var offset = content2.ActualHeight - (container1.ActualHeight * 0.4);
            offset = offset > 0 ? offset : 0;
            // The -7 left margin pulls the radicand grid toward the index, and the path width
            // below adds those 7 back.
            container1.Margin = new Thickness(-7, offset, 0, 0);
            if (container1.ActualWidth != double.NaN)
            {
                symbol.Height = container1.ActualHeight;
                // The path spans the whole arranged width minus the index column, plus the 7
                // removed by the negative margin.
                symbol.Width = size.Width - content2.ActualWidth + 7;

                // Segments 1 to 4 are placed from the path height truncated to int, and Segment5
                // from the truncated width. Each also takes the stroke thickness.
                RootFigure.StartPoint = Config.GetSqrtP1((int)this.symbol.Height, this.symbol.StrokeThickness);

                Segment1.Point = Config.GetSqrtP1((int)this.symbol.Height, this.symbol.StrokeThickness);
                Segment2.Point = Config.GetSqrtP2((int)this.symbol.Height, this.symbol.StrokeThickness);
                Segment3.Point = Config.GetSqrtP3((int)this.symbol.Height, this.symbol.StrokeThickness);
                Segment4.Point = Config.GetSqrtP4((int)this.symbol.Height, this.symbol.StrokeThickness);

                Segment5.Point = Config.GetSqrtP5((int)this.symbol.Width, this.symbol.StrokeThickness);
            }
            // The center line is the middle of the radicand grid, including the top offset from a
            // tall index.
            this.CenterLineHeight = container1.Margin.Top + container1.ActualHeight / 2;
            return size;
        }
    }
}
