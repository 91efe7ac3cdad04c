/*
 * Double-buffered canvas: Update draws into the hidden one of two child canvases, then hides the
 * shown one and reveals the new one, so a half-drawn frame is never visible.
 */
using System.Windows;
using System.Windows.Controls;

namespace MathCurve.Core.Charts.Layers
{
  public abstract class Layer : Canvas
  {
    protected Canvas[] _layers;
    /// <summary>
    /// Index of the visible canvas, 0 or 1; 1 - _current picks the other.
    /// </summary>
    protected int _current;

    protected Layer()
    {
      _layers = new Canvas[] {new Canvas(), new Canvas()};
      Children.Add(_layers[0]);
      Children.Add(_layers[1]);

      _current = 0;
    }

    protected abstract void Draw(Canvas layer);

    public virtual void Update()
    {
      var workCanvas = _layers[1 - _current];
      workCanvas.Children.Clear();
      Draw(workCanvas);
      _layers[_current].Visibility = Visibility.Hidden;
      _current = 1 - _current;
      _layers[_current].Visibility = Visibility.Visible;
    }
  }
}
