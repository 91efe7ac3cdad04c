/*
 * Interactive chart control that keeps one viewport shared by a stack of layers (grid, axes,
 * labels, then any added plots) and redraws every layer after each change. Resizing updates the
 * viewport size and the wheel rescales it. The four arrow elements shift the view by 50, and a
 * left-button drag pans by the mouse movement since the last move event. Plots added later become
 * further layers over the same viewport.
 */
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using MathCurve.Core.Charts.Layers;
using MathCurve.Core.Charts.DrawingObjects;
using MathCurve.Core.Common;

namespace MathCurve.Core.Charts
{
  public partial class GraphChart : UserControl
  {
    private ViewPort2D _viewPort;
    private bool _dragging;
    private double _dragX;
    private double _dragY;
    /// <summary>
    /// Layers in insertion order; the same objects are children of Layouts, so later layers render
    /// above earlier ones.
    /// </summary>
    private List<Layer> _layers;

    public string FunctionString;

    public GraphChart()
    {
      InitializeComponent();
      InitializeChart();
    }

    private void InitializeChart()
    {
      SizeChanged += GraphChart_SizeChanged;
      MouseLeftButtonDown += GraphChart_MouseLeftButtonDown;
      MouseLeftButtonUp += GraphChart_MouseLeftButtonUp;
      MouseMove += GraphChart_MouseMove;
      MouseLeave += GraphChart_MouseLeave;
      MouseWheel += GraphChart_MouseWheel;

      MoveLeft.MouseLeftButtonDown += MoveLeft_MouseLeftButtonDown;
      MoveRight.MouseLeftButtonDown += MoveRight_MouseLeftButtonDown;
      MoveUp.MouseLeftButtonDown += MoveUp_MouseLeftButtonDown;
      MoveDown.MouseLeftButtonDown += MoveDown_MouseLeftButtonDown;

      // The viewport is 16 pixels smaller than the control in both directions, and the resize
      // handler keeps the same margin.
      _viewPort = new ViewPort2D(Width - 16, Height - 16);
      _viewPort.Scale = new Point2D(10, 10);

      var cartesianGridLayer = new CartesianGridLayer(_viewPort);
      cartesianGridLayer.DrawSecondary = true;

      // Grid first, then axes, then labels, so the labels end up on top.
      AddLayer(cartesianGridLayer);
      AddLayer(new AxesLayer(_viewPort));
      AddLayer(new LabelsLayer(_viewPort));

      Update();
    }

    
    /// <summary>
    /// Creates the list on first use and ignores null layers.
    /// </summary>
    private void AddLayer(Layer layer)
    {
      if (_layers == null) _layers = new List<Layer>();

      if (layer != null)
      {
        _layers.Add(layer);
        Layouts.Children.Add(layer);
      }
    }

    private void Update()
    {
      foreach (var l in _layers)
        l.Update();
    }

    void GraphChart_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      _viewPort.Width = e.NewSize.Width - 16;
      _viewPort.Height = e.NewSize.Height - 16;
      Update();
    }

    void GraphChart_MouseWheel(object sender, MouseWheelEventArgs e)
    {
      // A Delta above zero multiplies the scale by 1.618, otherwise by 0.618; one step each way
      // gives about 0.9999, so the scale nearly returns to where it was.
      _viewPort.Scale *= e.Delta > 0 ? 1.618 : 0.618;
      Update();
    }

    void MoveDown_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _viewPort.Move(0, 50);
      Update();
    }

    void MoveUp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _viewPort.Move(0, -50);
      Update();
    }

    void MoveRight_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _viewPort.Move(50, 0);
      Update();
    }

    void MoveLeft_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _viewPort.Move(-50, 0);
      Update();
    }

    /// <summary>
    /// Leaving the control ends the drag, so a button released outside it does not leave panning
    /// on.
    /// </summary>
    void GraphChart_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
      _dragging = false;
    }


    /// <summary>
    /// Records the anchor that later move events pan from.
    /// </summary>
    void GraphChart_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      _dragging = true;
      var p = e.GetPosition(this);
      _dragX = p.X;
      _dragY = p.Y;
    }

    void GraphChart_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      _dragging = false;
    }

    /// <summary>
    /// Pans by the offset since the previous event and then moves the anchor, so each step is
    /// incremental. For example, anchor (100,100) with the mouse at (110,95) gives Move(10,-5) and
    /// a new anchor of (110,95).
    /// </summary>
    void GraphChart_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
    {
      if (_dragging)
      {
        var p = e.GetPosition(this);
        double dx = p.X - _dragX;
        double dy = p.Y - _dragY;
        _viewPort.Move(dx, dy);
        _dragX = p.X;
        _dragY = p.Y;

        Update();
      }
    }

    /// <summary>
    /// Each call adds one layer holding a points chart with points and shadow turned on; Update is
    /// not called here.
    /// </summary>
    public void AddPoints(List<List<Point2D>> pointsSequences)
    {
      var pc = new PointsChart(pointsSequences);
      pc.DrawShadow = true;
      pc.DrawPoints = true;
      AddLayer(new PointsLayer(_viewPort, pc));
    }

    /// <summary>
    /// Passes the function text, range and step count to FunctionChart and plots it blue, with
    /// shadow and without point markers.
    /// </summary>
    public void AddFunction(string function, double minx, double maxx, int steps)
    {
      var fc = new FunctionChart(function, minx, maxx, steps);
      fc.Color = Colors.Blue;
      fc.DrawShadow = true;
      fc.DrawPoints = false;
      AddLayer(new PointsLayer(_viewPort, fc));
    }

    /// <summary>
    /// Adds the chart as given, keeping its own colour and switches.
    /// </summary>
    public void AddChart(PointsChart pointsChart)
    {
      AddLayer(new PointsLayer(_viewPort, pointsChart));
    }

    public void AddChart(FunctionChart functionChart)
    {
      AddLayer(new PointsLayer(_viewPort, functionChart));
    }
  }
}
