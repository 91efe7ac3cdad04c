/*
 * Mutable 2-D point with a node flag, used for both world and screen coordinates, with vector
 * arithmetic and conversion to the WPF Point.
 */
using System.Globalization;
using System.Windows;

namespace MathCurve.Core.Common
{
  public class Point2D
  {
    private double _x;
    private double _y;
    private bool _isNode;

    public double X { get { return _x; } set { _x = value; } }

    public double Y { get { return _y; } set { _y = value; } }
    public bool IsNode { get { return _isNode; } set { _isNode = value; } }

    public Point2D(double x, double y, bool isNode = false)
    {
      _x = x;
      _y = y;
      _isNode = isNode;
    }

    public Point2D(Point p, bool isNode = false)
    {
      _x = p.X;
      _y = p.Y;
      _isNode = isNode;
    }

    /// <summary>
    /// Arithmetic results are new points with IsNode false.
    /// </summary>
    public static Point2D operator *(Point2D point, double multiplier)
    {
      return new Point2D(point.X * multiplier, point.Y * multiplier);
    }

    public static Point2D operator *(double multiplier, Point2D point)
    {
      return new Point2D(point.X * multiplier, point.Y * multiplier);
    }

    public static Point2D operator +(Point2D point1, Point2D point2)
    {
      return new Point2D(point1.X + point2.X, point1.Y + point2.Y);
    }

    public static Point2D operator -(Point2D point1, Point2D point2)
    {
      return new Point2D(point1.X - point2.X, point1.Y - point2.Y);
    }

    public static implicit operator Point(Point2D p)
    {
      return new Point(p._x, p._y);
    }

    /// <summary>
    /// Copies through the Point conversion and keeps IsNode.
    /// </summary>
    public Point2D Clone()
    {
      return new Point2D((Point)this, _isNode);
    }

    public void Swap(Point2D p)
    {
      double x2 = p.X;
      double y2 = p.Y;
      bool node = p.IsNode;
      p.X = _x;
      p.Y = _y;
      p.IsNode = _isNode;
      _x = x2;
      _y = y2;
      _isNode = node;
    }

    public override string ToString()
    {
      return string.Format(CultureInfo.CurrentCulture, "(X={0}, Y={1})", X, Y);
    }

    public override int GetHashCode()
    {
      // Truncates x*83+y; for example, (1, 2) gives 85. Points that are equal by Equals get equal
      // codes.
      return (int)(_x * 83 + _y);
    }

    /// <summary>
    /// Compares X and Y only, so IsNode is ignored and an instance of a subclass never matches. The
    /// == operator is not overloaded, so == compares references.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null || obj.GetType() != typeof(Point2D)) return false;
      Point2D p = (Point2D)obj;
      return _x == p._x && _y == p._y;
    }
  }
}
