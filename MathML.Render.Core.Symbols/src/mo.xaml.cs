/*
 * Renders one operator. OnInitData reads the markup's text, maps some spellings onto a single
 * glyph and shows it in a text block sized for the level, and ArrangeOverride publishes a center
 * line. The integral sign is handled differently: its text is left empty, and the arrange pass
 * instead builds a PolyBezierSegment through four points inside a fixed 10 by 32 box.
 * GetControlPoints supplies the handles between neighbouring points so the curve bends smoothly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;


namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// mo.xaml 的交互逻辑
    /// </summary>
    public partial class MathOperator : BaseControl
    {
        public MathOperator(string source,int lv):base(source,lv)
        {
            InitializeComponent();
            // The font size is set after InitializeComponent, because tb_Symbol only exists once
            // the XAML has loaded.
            this.tb_Symbol.FontSize = Config.GetFontSize(lv);  
        }
        protected override void OnInitData()
        {
            base.OnInitData();
            // Blank or whitespace-only text skips the switch entirely and leaves the text block
            // empty. Source is parsed again at each use.
            if (!string.IsNullOrWhiteSpace(XElement.Parse(this.Source).Value))
            {
                switch (XElement.Parse(this.Source).Value)
                {
                    case "+":
                        this.tb_Symbol.Text = XElement.Parse(this.Source).Value;
                        break;
                    case "-":
                        this.tb_Symbol.Text = XElement.Parse(this.Source).Value;
                        break;
                    // "*", "X" and "×" all show as ×, and "/" and "÷" show as ÷. Every other
                    // listed case, and anything unlisted through default, is written back as it
                    // stands.
                    case "×":
                    case "*":
                    case "X":
                        this.tb_Symbol.Text = "×";
                        break;
                    case "÷":
                    case "/":
                        this.tb_Symbol.Text = "÷";
                        break;
                    case "=":
                        this.tb_Symbol.Text = "=";
                        break;
                    case ">":
                        this.tb_Symbol.Text = ">";
                        break;
                    case "<":
                        this.tb_Symbol.Text = "<";
                        break;
                    case "≥":
                        this.tb_Symbol.Text = "≥";
                        break;
                    case "≤":
                        this.tb_Symbol.Text = "≤";
                        break;
                    case "≡":
                        this.tb_Symbol.Text = "≡";
                        break;
                    case "≈":
                        this.tb_Symbol.Text = "≈";
                        break;
                    case "≠":
                        this.tb_Symbol.Text = "≠";
                        break;
                    case "±":
                        this.tb_Symbol.Text = "±";
                        break;
                    case "∝":
                        this.tb_Symbol.Text = "∝";
                        break;
                    case "∞":
                        this.tb_Symbol.Text = "∞";
                        break;
                    case "∽":
                        this.tb_Symbol.Text = "∽";
                        break;
                    case "∈":
                        this.tb_Symbol.Text = "∈";
                        break;
                    case "∪":
                        this.tb_Symbol.Text = "∪";
                        break;
                    case "∩":
                        this.tb_Symbol.Text = "∩";
                        break;
                    // The integral is the one case that clears the text, because ArrangeOverride
                    // draws it as a path.
                    case "∫":
                        this.tb_Symbol.Text = "";
                        break;
                    default:
                        this.tb_Symbol.Text = XElement.Parse(this.Source).Value;
                        break;
                }
            }
           
        }

        protected override Size ArrangeOverride(Size arrangeBounds)        
        {
            Size size = base.ArrangeOverride(arrangeBounds);
            double width = 10;
            double height = 32;
            // Only text exactly equal to ∫ takes the drawn-curve branch; everything else centers
            // on the text block.
            if (XElement.Parse(this.Source).Value != "∫")
            {
                // This is half the text block's height including its margins; 20-high text with no
                // margins gives 10.
                this.CenterLineHeight = (this.tb_Symbol.ActualHeight + this.tb_Symbol.Margin.Top + this.tb_Symbol.Margin.Bottom) / 2;
            }
            else
            {
                // With width 10, height 32 and thickness 1, the points are p1 (9.5, 0.5) top
                // right, p2 (5, 6.4), p3 (5, 25.6) and p4 (0.5, 32) bottom left. The half-stroke
                // insets keep the line from being clipped at the edges.
                var p1 = new Point(width - this.symbol.StrokeThickness * 0.5, this.symbol.StrokeThickness * 0.5);
                var p2 = new Point(width * 0.5, height * 0.2);
                var p3 = new Point(width * 0.5, height * 0.8);
                var p4 = new Point(0 + this.symbol.StrokeThickness * 0.5, height * 1);
                var tpoints = GetControlPoints(p1, p2, p3);
                this.OperatorFigure.StartPoint = p1;
                // Points are cleared first because arrange can run many times, and each pass would
                // otherwise append nine more. The nine points form three cubic pieces, each made
                // of two handles and an end point: p1 to p2, p2 to p3, and p3 to p4.
                this.polyBezierSegment.Points.Clear();
                this.polyBezierSegment.Points.Add(p1);
                this.polyBezierSegment.Points.Add(tpoints[0]);
                this.polyBezierSegment.Points.Add(p2);
                this.polyBezierSegment.Points.Add(tpoints[1]);

                tpoints = GetControlPoints(p2, p3, p4);
                this.polyBezierSegment.Points.Add(tpoints[0]);
                this.polyBezierSegment.Points.Add(p3);
                this.polyBezierSegment.Points.Add(tpoints[1]);
                this.polyBezierSegment.Points.Add(p4);
                this.polyBezierSegment.Points.Add(p4);
                // Half the fixed 32 height plus the path margins, which gives 16 when the margins
                // are zero.
                this.CenterLineHeight = (height + this.symbol.Margin.Top + this.symbol.Margin.Bottom)/2;
            }
            return size;
        }

        /// <summary>
        /// Shifts the chord pt1 to pt3 by d = pt2 minus its midpoint, then returns the points
        /// halfway between each shifted end and pt2. Both handles lie on a line through pt2
        /// parallel to the chord, so adjacent pieces meet smoothly. For p1, p2 and p3 above, d is
        /// (-2.25, -6.65), and the handles are (6.125, 0.125) and (3.875, 12.675).
        /// </summary>
        Point[] GetControlPoints(Point pt1, Point pt2, Point pt3)
        {
            var points = new Point[2];
            var t = new Point((pt1.X + pt3.X) / 2, (pt1.Y + pt3.Y) / 2);
            points[0] = pt1 + (pt2 - t) + (pt2 - (pt1 + (pt2 - t))) * 0.5;
            points[1] = pt3 + (pt2 - t)+(pt2-(pt3+(pt2-t)))*0.5;
            return points;
        }
    }
}
