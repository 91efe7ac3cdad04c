/*
 * Base for anything a chart plots: it holds the drawing colour and the line, point and shadow
 * switches, and each subclass turns its own data into point sequences for a given region.
 */
using System.Collections.Generic;
using System.Windows.Media;
using MathCurve.Core.Common;

namespace MathCurve.Core.Charts.DrawingObjects
{
  public abstract class DrawingObject
  {
    private Color _color = Color.FromArgb(0xFF, 0xFF, 0x99, 0xAA);
    private bool _drawLines = true;
    private bool _drawPoints = false;
    private bool _drawShadow = false;

    public Color Color { get { return _color; } set { _color = value; } }
    public bool DrawLines { get { return _drawLines; } set { _drawLines = value; } }
    public bool DrawPoints { get { return _drawPoints; } set { _drawPoints = value; } }
    public bool DrawShadow { get { return _drawShadow; } set { _drawShadow = value; } }

    public abstract List<List<Point2D>> Sequences(Region2D region);
  }
}
