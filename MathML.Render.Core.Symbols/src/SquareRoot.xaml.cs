/*
 * Draws a square root around a single child built from the first child element of the source. At
 * arrange time the radical's path is rebuilt from the content's current height and the control's
 * width, using the point helpers in Config, and the center line is put at the middle of the
 * content. Config also holds the shared font-size rule that every symbol control here uses to
 * shrink text as nesting deepens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// SquareRoot.xaml 的交互逻辑
    /// </summary>
    public partial class SquareRoot : BaseControl
    {
        public SquareRoot(string source, int lv)
            : base(source, lv)
        {
            InitializeComponent();
        }

        protected override void OnInitData()
        {
            base.OnInitData();

            List<XElement> elements = XElement.Parse(Source).Elements().ToList<XElement>();
            // Only the first child element is rendered; any others are ignored, and with no
            // children the content stays empty.
            if (elements.Count > 0)
            {
                bool ok = false;
                BaseControl sym = SymbolFactory.CreateSymbol(elements[0].Name.ToString().Trim(),
                    elements[0], Level, out ok);
                // When the factory reports failure its result is discarded and the content area
                // stays blank.
                if (ok) this.content.Content = sym;
            }
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeBounds)
        {
            Size size = base.ArrangeOverride(arrangeBounds);

            // The left margin leaves SqrtBaseWidth plus 4 units for the hook of the radical, and
            // the top margin of 4 leaves room for the overbar.
            this.content.Margin = new Thickness(Config.SqrtBaseWidth + 4, 4, 1, 0);
            // Setting Height and Width here invalidates layout in WPF, so the new sizes take
            // effect on the following layout pass.
            this.symbol.Height = this.content.ActualHeight + 2;
            this.symbol.Width = size.Width;

            // Heights are truncated to int before the points are computed. With height 50 and
            // thickness 1 the hook runs (1,31), (3,30), down to (8,49), up to (13,1), then along
            // the top to (width+1,1).
            Figure.StartPoint = Config.GetSqrtP1((int)this.symbol.Height, this.symbol.StrokeThickness);
            Segment1.Point = Config.GetSqrtP1((int)this.symbol.Height, this.symbol.StrokeThickness);
            Segment2.Point = Config.GetSqrtP2((int)this.symbol.Height, this.symbol.StrokeThickness);
            Segment3.Point = Config.GetSqrtP3((int)this.symbol.Height, this.symbol.StrokeThickness);
            Segment4.Point = Config.GetSqrtP4((int)this.symbol.Height, this.symbol.StrokeThickness);
            Segment5.Point = Config.GetSqrtP5((int)this.symbol.Width, this.symbol.StrokeThickness);

            // The center line follows the content rather than the whole radical, so the overbar
            // margin is counted in.
            this.CenterLineHeight = this.content.Margin.Top + this.content.ActualHeight / 2;
            return size;
        }
    }

    /// <summary>
    /// Shared layout constants and geometry for the symbol controls; the fields are static and
    /// mutable, so changing them affects every control laid out afterwards.
    /// </summary>
    public class Config
    {
        public static double FontSize = 40;
        public static double SqrtBaseWidth = 12;

        /// <summary>
        /// Each level subtracts 5 from FontSize: level 0 gives 40, level 3 gives 25, and level 8
        /// would give 0 but is raised to the floor of 5.
        /// </summary>
        public static double GetFontSize(int lv)
        {
            double size = FontSize - lv * 5;
            if (size < 5) size = 5;
            return size;
        }

        /// <summary>
        /// 开方符号
        /// </summary>
        public static Point GetSqrtP1(double height, double thickness)
        {
            // Starting point of the radical, a short way down the left edge; x is shifted by the
            // stroke thickness so the stroke is not clipped.
            return new Point(thickness, height * 0.62);
        }

        public static Point GetSqrtP2(double height, double thickness)
        {
            return new Point(2 + thickness,
                height * 0.6);
        }

        public static Point GetSqrtP3(double height, double thickness)
        {
            // The lowest point of the check mark sits one stroke thickness above the bottom of the
            // given height.
            return new Point(7 + thickness,
                height - thickness);
        }

        public static Point GetSqrtP4(double height, double thickness)
        {
            // Its x offset of 12 matches SqrtBaseWidth, which the content's left margin reserves.
            return new Point(12 + thickness, thickness);
        }

        public static Point GetSqrtP5(double width, double thickness)
        {
            // End of the overbar, at the full width given and at the top edge.
            return new Point(width + thickness, thickness);
        }
    }
}
