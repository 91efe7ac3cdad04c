/*
 * Draws the two coordinate axes and their tick marks into the canvas the base layer passes in. The
 * axes run through the screen position of the origin, pinned to the edge when the origin is off
 * screen. Ticks are short crossing lines at every multiple of a power-of-ten step in world units.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MathCurve.Core.Common;

namespace MathCurve.Core.Charts.Layers
{
  public sealed class AxesLayer : Layer
  {
    private readonly ViewPort2D _viewPort2D;

    private Color _color;
    private SolidColorBrush _stroke;

    public Color ColorPrimary
    {
      get { return _color; }
      // Rebuilds the brush, so a new colour shows from the next Update.
      set { _color = value; _stroke = new SolidColorBrush(_color); }
    }

    public AxesLayer(ViewPort2D viewPort2D)
    {
      _viewPort2D = viewPort2D;

      _layers = new Canvas[] { new Canvas(), new Canvas() };
      // Must be set before Update, since Draw strokes every line with this brush.
      ColorPrimary = Color.FromArgb(0xFF, 0x99, 0x99, 0x99);

      Children.Add(_layers[0]);
      Children.Add(_layers[1]);

      _current = 0;

      Update();
    }

    protected override void Draw(Canvas layer)
    {
      var minx = _viewPort2D.MinX;
      var maxx = _viewPort2D.MaxX;
      var miny = _viewPort2D.MinY;
      var maxy = _viewPort2D.MaxY;
      var a = _viewPort2D.ToScreenPoint(minx, miny);
      var b = _viewPort2D.ToScreenPoint(maxx, maxy);

      var orig = _viewPort2D.ToScreenPoint(0, 0);

      const double SMALL_DIST = 3;
      // The tick step is a power of ten one order below the shorter visible span. For example, a
      // span of 20 gives floor(log10 20) = 1, so dx = 10^0 = 1.
      var dx = System.Math.Pow(10, System.Math.Floor(System.Math.Log10(System.Math.Min(maxx - minx, maxy - miny))) - 1);

      Point2D p;

      // Pins the x axis half a pixel inside the top or bottom edge when the origin lies outside
      // the view.
      if (orig.Y < 0)
        orig.Y = 0.5;
      if (orig.Y > _viewPort2D.Height)
        orig.Y = _viewPort2D.Height - 0.5;
      layer.Children.Add(new Line { Stroke = _stroke, StrokeThickness = 1d, X1 = a.X, Y1 = orig.Y, X2 = b.X, Y2 = orig.Y });
      
      if (orig.X < 0)
        orig.X = 0.5;
      if (orig.X > _viewPort2D.Width)
        orig.X = _viewPort2D.Width - 0.5;
      layer.Children.Add(new Line { Stroke = _stroke, StrokeThickness = 1d, X1 = orig.X, Y1 = a.Y, X2 = orig.X, Y2 = b.Y });

      // Ticks reach 3 pixels either side of the pinned axis.
      a = orig + new Point2D(-SMALL_DIST, -SMALL_DIST);
      b = orig + new Point2D(SMALL_DIST, SMALL_DIST);
            
      // Starts at the first multiple of dx not below minx; for example, minx = -3.5 with dx = 1
      // gives i = -3 and x = -3.
      int i = (int)System.Math.Ceiling(minx / dx);
      double x = i * dx;
      while (x <= maxx)
      {
        p = _viewPort2D.ToScreenPoint(x, 0);
        layer.Children.Add(new Line { Stroke = _stroke, StrokeThickness = 1d, X1 = p.X, Y1 = a.Y, X2 = p.X, Y2 = b.Y });

        i++;
        x += dx;
      }

      i = (int)System.Math.Ceiling(miny / dx);
      double y = i * dx;
      while (y <= maxy)
      {
        p = _viewPort2D.ToScreenPoint(0, y);
        layer.Children.Add(new Line { Stroke = _stroke, StrokeThickness = 1d, X1 = a.X, Y1 = p.Y, X2 = b.X, Y2 = p.Y });

        i++;
        y += dx;
      }



    }

  }
}
