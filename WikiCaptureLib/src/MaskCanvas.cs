/*
 * Provides the full-screen capture surface: when loaded it snapshots the screen, then in Normal
 * mode dims everything outside a mouse-dragged rectangle, or in Irregular mode hosts a freehand
 * shape object. Mouse handlers feed the shared start point, end point and selectionRegion, after
 * which OnMouseMove redraws the border and the four mask strips, and releasing the left button
 * finalises the region and places the toolbar at its corner. Toolbar buttons crop the snapshot
 * taken at load, either by rectangle or by clipped polygon, and report the resulting bitmap
 * through the owning window's ScreenCapture events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace WikiCaptureLib
{
    public class MaskCanvas : Canvas
    {
        // Holds a value indicating whether the selection region is changed via mouse event
        private bool isMaskDragging;
        /// <summary>
        /// Created in OnLoaded but only added to Children by CreateToolBar, so it stays invisible
        /// until a selection is finished.
        /// </summary>
        private Toolbar toolBar;
        /// <summary>
        /// Screen image taken once at load; every crop reads from it, so a capture shows the screen
        /// as it was when the canvas appeared.
        /// </summary>
        private System.Drawing.Bitmap originalScreen;
        /// <summary>
        /// The four mask rectangles are strips around the selection that together dim everything
        /// outside it; UpdateMaskRectangle sizes them.
        /// </summary>
        private readonly System.Windows.Shapes.Rectangle maskRectLeft = new Rectangle();
        private readonly System.Windows.Shapes.Rectangle maskRectRight = new Rectangle();
        private readonly System.Windows.Shapes.Rectangle maskRectTop = new Rectangle();
        private readonly System.Windows.Shapes.Rectangle maskRectBottom = new Rectangle();
        private RegionObject regionObject;
        private IrregularObject irregularObject;
        /// <summary>
        /// In canvas coordinates; Rect.Empty means nothing is selected, and several methods return
        /// early on that state.
        /// </summary>
        private Rect selectionRegion = Rect.Empty;
        public Rect SelectionRegion
        {
            get { return selectionRegion; }
            set { selectionRegion = value; }
        }
        /// <summary>
        /// Only read when the left button is released, where it lets a click below the drag
        /// threshold still count as a drag.
        /// </summary>
        public Size? DefaultSize { get; set; }
        public MaskWindow MaskWindow { get; set; }
        public CaptureType CaptureScreenType { get; set; }
        private Path selectionPath = new Path();
        private readonly Rectangle selectionBorder = new Rectangle();
        private RegionSizePanel regionSizePanel;
        /// <summary>
        /// Non-null only while a drag is in progress; ShowMask sets it, and a move without the left
        /// button pressed or ClearSelectionData resets it.
        /// </summary>
        private Point? selectionStartPoint;
        private Point? selectionEndPoint;

        // The constructor
        public MaskCanvas()
        {
            // The setup needs ActualWidth and ActualHeight, which have no value until layout, so
            // it waits for Loaded.
            Loaded += OnLoaded;
        }

        // Invoked when view loaded
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Cursor = CrossCursor.Create();//Set new cursor: CrossCursor。

                originalScreen = Utils.GetScreenSnapshot();

                // Anchors each strip to its edge: the left strip to the left, the right strip to
                // the right, the top strip to the top and the bottom strip to the bottom; the
                // horizontal offsets of the top and bottom strips are set later, in
                // UpdateMaskRectangle.
                Canvas.SetLeft(maskRectLeft, 0d);
                Canvas.SetTop(maskRectLeft, 0d);
                Canvas.SetRight(maskRectRight, 0d);
                Canvas.SetTop(maskRectRight, 0d);
                Canvas.SetTop(maskRectTop, 0d);
                Canvas.SetBottom(maskRectBottom, 0d);
                maskRectLeft.Height = ActualHeight;
                 
                Children.Add(maskRectLeft);
                Children.Add(maskRectRight);
                Children.Add(maskRectTop);
                Children.Add(maskRectBottom);
                if (CaptureScreenType == CaptureType.Normal)
                {
                    maskRectLeft.Fill = maskRectRight.Fill = maskRectTop.Fill = maskRectBottom.Fill = Utils.MaskWindowBackground;
                    selectionBorder.Stroke = Utils.SelectionBorderBrush;
                    selectionBorder.StrokeThickness = Utils.SelectionBorderThickness.Left;
                    Children.Add(selectionBorder);

                    // The region object stays hidden until a finished drag is passed to
                    // SetIndicator.
                    regionObject = new RegionObject(this);
                    regionObject.Visibility = Visibility.Hidden;
                    Children.Add( regionObject);
                    // Starts a selection from the pointer's position at load time and captures the
                    // mouse.
                    ShowMask(Mouse.GetPosition(this));
                }
                else if (CaptureScreenType == CaptureType.Irregular)
                {
                    // Sized to the whole canvas with a transparent but non-null background, so WPF
                    // hit-tests it everywhere and it receives the mouse input for drawing the
                    // shape.
                    irregularObject = new IrregularObject(this, Utils.MaskWindowBackground, Utils.SelectionBorderBrush);
                    irregularObject.Width = this.ActualWidth;
                    irregularObject.Height = this.ActualHeight;
                    irregularObject.Background = new SolidColorBrush(Colors.Transparent);
                    Children.Add(irregularObject);
                }

                // The exit, complete and save events are wired here once; BindLanguage does
                // nothing until this line has run.
                toolBar = new Toolbar();
                toolBar.CaptureExit += toolBar_CaptureExit;
                toolBar.CaptureComplete += toolBar_CaptureComplete;
                toolBar.CaptureSave += toolBar_CaptureSave;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the border rectangle onto selectionRegion; while there is no selection the border
        /// keeps its last position and size.
        /// </summary>
        private void UpdateSelectionBorder()
        {
            try
            {
                if (selectionRegion.IsEmpty)//不是空，选中了区域方能更新。
                {
                    return;
                }

                Canvas.SetLeft(selectionBorder, selectionRegion.Left);
                Canvas.SetTop(selectionBorder, selectionRegion.Top);
                selectionBorder.Width = selectionRegion.Width;
                selectionBorder.Height = selectionRegion.Height;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Left and right strips span the full height, and the top and bottom strips fill the
        /// column between them. Example: canvas 1920x1080 and selection (100,50,200,80) give left
        /// width 100, right width 1620, top/bottom at x=100 with width 200, top height 50 and
        /// bottom height 950.
        /// </summary>
        private void UpdateMaskRectangle()
        {
            try
            {
                double val;

                if (selectionRegion.IsEmpty)
                {
                    // With no selection, the left strip alone covers the whole canvas and the
                    // other three shrink to zero, so the entire screen is dimmed.
                    Canvas.SetLeft(maskRectLeft, 0);
                    Canvas.SetTop(maskRectLeft, 0);
                    maskRectLeft.Width = ActualWidth;
                    maskRectLeft.Height = ActualHeight;
                    maskRectRight.Width = maskRectRight.Height = maskRectTop.Width = maskRectTop.Height = maskRectBottom.Width = maskRectBottom.Height = 0;
                    return;
                }

                val = selectionRegion.Left;
                // Negative values occur when the selection extends past the canvas edge and are
                // clamped to 0; the comparisons skip assignments that would not change anything.
                if (maskRectLeft.Width != val)
                    maskRectLeft.Width = val < 0 ? 0 : val;

                val = ActualWidth - selectionRegion.Right;
                if (maskRectRight.Width != val)
                    maskRectRight.Width = val < 0 ? 0 : val;

                if (maskRectRight.Height != ActualHeight)
                    maskRectRight.Height = ActualHeight;

                Canvas.SetLeft(maskRectTop, maskRectLeft.Width);
                Canvas.SetLeft(maskRectBottom, maskRectLeft.Width);

                val = ActualWidth - maskRectLeft.Width - maskRectRight.Width;
                if (maskRectTop.Width != val)
                    maskRectTop.Width = val < 0 ? 0 : val;

                val = selectionRegion.Top;
                if (maskRectTop.Height != val)
                    maskRectTop.Height = val < 0 ? 0 : val;

                maskRectBottom.Width = maskRectTop.Width;
                val = ActualHeight - selectionRegion.Bottom;
                if (maskRectBottom.Height != val)
                    maskRectBottom.Height = val < 0 ? 0 : val;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True only when the event comes from the canvas itself or one of the mask strips; events
        /// from the border, region object, size panel or toolbar are excluded.
        /// </summary>
        private bool IsMouseOnThis(RoutedEventArgs e)//判断mouse是不是在window里头
        {
            return (e.Source.Equals(this))
                || (e.Source.Equals(maskRectLeft))
                || (e.Source.Equals(maskRectRight))
                || (e.Source.Equals(maskRectTop))
                || (e.Source.Equals(maskRectBottom));
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                if (IsMouseOnThis(e))
                {
                   // A press on the dimmed area starts a new selection from the pointer.
                   ShowMask(Mouse.GetPosition(this));
                }
                else if (e.Source.Equals(this.regionObject))
                {
                    this.HandleIndicatorMouseDown(e);
                }

                base.OnMouseLeftButtonDown(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                // The region is recomputed only for moves over the canvas or mask, but the border
                // and mask are redrawn on every move, including moves over child elements.
                if (IsMouseOnThis(e))
                {
                    UpdateSelectionRegion(e, UpdateMaskType.ForMouseMoving);
                    e.Handled = true;
                }

                UpdateSelectionBorder();
                UpdateMaskRectangle();
                base.OnMouseMove(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            try
            {
                if (IsMouseOnThis(e))
                {
                    // The region is computed one last time from the release point, then HideMask
                    // releases the mouse and, if a real drag happened, shows the region object and
                    // resets the drag state.
                    UpdateSelectionRegion(e, UpdateMaskType.ForMouseLeftButtonUp);
                    HideMask();
                    e.Handled = true;

                    if (selectionRegion.IsEmpty) return;
                    // A zero-width or zero-height region produces no toolbar; otherwise the
                    // toolbar is hidden and then placed again at the region's bottom-right corner.
                    if (selectionRegion.Width == 0 || selectionRegion.Height == 0) return;
                    if (Children.Contains(toolBar)) RemoveToolBar();
                    CreateToolBar(selectionRegion.X + selectionRegion.Width,selectionRegion.Y + selectionRegion.Height);
                }

                base.OnMouseLeftButtonUp(e);
            }
            catch (Exception)
            {
            }
        }

        // Invoked when mouse right button released
        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            // Resets the drag state and hides the border; selectionRegion itself keeps its value.
            ClearSelectionData();
            base.OnMouseRightButtonUp(e);
        }

        /// <summary>
        /// The given point is the corner the toolbar is placed against. By default its right edge
        /// lines up with left and it sits 2 units below top; if left is not wider than the toolbar,
        /// it starts at left instead.
        /// </summary>
        public void CreateToolBar(double left, double top)
        {
            var realLeft = left - toolBar.Width;
            var realTop = top+2;
            if (left <= toolBar.Width)
            {
                realLeft = left;
            }

            // Width and Height are NaN until set explicitly, which is WPF's default, and in that
            // case no position can be computed.
            if(double.IsNaN(realLeft) || double.IsNaN(realTop))
            {
                return;
            }

            // Adjust toolbar display position
            if (realTop > SystemParameters.PrimaryScreenHeight - (SystemParameters.PrimaryScreenHeight - SystemParameters.WorkArea.Height))
            {
                if (CaptureScreenType == CaptureType.Normal)
                {
                    realTop = top - selectionRegion.Height - toolBar.Height - 2;
                }
                else if (CaptureScreenType == CaptureType.Irregular)
                {
                    realTop = top - toolBar.Height - 2;
                }
            }

            // A toolbar moved above a selection near the top of the screen can come out negative,
            // so it is pinned 2 units from the top.
            if (realTop < 0)
            {
                realTop = 2;
            }

            toolBar.Margin = new Thickness(realLeft, realTop, 0, 0);
            // The ZIndex keeps the toolbar above the mask strips and the border, which share the
            // default ZIndex of 0.
            toolBar.SetValue(Panel.ZIndexProperty, 1);

            // RemoveToolBar only hides the toolbar, so on later calls it is shown again instead of
            // being added a second time.
            if (Children.Contains(toolBar))
            {
                toolBar.Visibility = Visibility.Visible;
                return;
            }

            Children.Add(toolBar);
        }

        // Invoked when Complete button is clicked
        private void toolBar_CaptureComplete()
        {
            // The capture runs after CancelCapture, and a null bitmap from a failed capture is
            // still passed on to subscribers.
            if (MaskWindow == null) return;

            MaskWindow.CancelCapture();

            if (CaptureScreenType == CaptureType.Normal)
            {
                MaskWindow.ScreenCapture.OnScreenCaputreCompleted(null, RegionCapture(selectionRegion));
            }
            else if (CaptureScreenType == CaptureType.Irregular)
            {
                MaskWindow.ScreenCapture.OnScreenCaputreCompleted(null, IrregularCapture(this.irregularObject, MaskWindow));
            }
        }

        // Invoked when Save button is clicked
        private void toolBar_CaptureSave()
        {
            if (MaskWindow == null) return;

            MaskWindow.CancelCapture();
            // Same flow as Complete, but it raises the saved event; any type other than Normal is
            // treated as Irregular.
            MaskWindow.ScreenCapture.OnScreenCaputreSaved(null, CaptureScreenType == CaptureType.Normal
                ? RegionCapture(selectionRegion) : IrregularCapture(this.irregularObject, MaskWindow));
        }

        // Invoked when Exit button is clicked
        private void toolBar_CaptureExit()
        {
            // Raises the cancelled event, with no bitmap, after the window's CancelCapture.
            MaskWindow.CancelCapture();
            MaskWindow.ScreenCapture.OnScreenCaputreCancelled(null);
        }

        internal void HandleIndicatorMouseDown(MouseButtonEventArgs e)
        {
        }
 
        // get Capture
        private void ShowMask(Point mousePoint)
        {
            // Has an effect only in Normal mode. Capturing the mouse keeps move and up events
            // arriving at the canvas even when the pointer leaves it.
            if (CaptureScreenType == CaptureType.Normal)
            {
                selectionBorder.Visibility = Visibility.Visible;
                selectionStartPoint = mousePoint;
                if (!IsMouseCaptured) CaptureMouse();
            }
        }

        // Update Capture region
        private void UpdateSelectionRegion(MouseEventArgs e, UpdateMaskType updateType)
        {
            try
            {
                // When the left mouse button has been released, fixed mouse starting position
                if (updateType == UpdateMaskType.ForMouseMoving && e.LeftButton != MouseButtonState.Pressed)
                    selectionStartPoint = null;

                if (selectionStartPoint != null)
                {
                    // Calculate the size of get area by End Point & Start
                    selectionEndPoint = e.GetPosition(this);
                    Point endMousePoint = selectionEndPoint.Value;
                    Point startMousePoint = selectionStartPoint.Value;
                    double currX = endMousePoint.X;
                    double currY = endMousePoint.Y;
                    double startX = startMousePoint.X;
                    double startY = startMousePoint.Y;
                    double diffX = startX - currX;
                    double diffY = startY - currY;

                    // Judgement return whether the larger Capture mouse moving distance
                    if (Math.Abs(diffX) >= SystemParameters.MinimumHorizontalDragDistance ||
                            Math.Abs(diffY) >= SystemParameters.MinimumVerticalDragDistance)
                    {
                        isMaskDragging = true;
                        double left = currX < startX ? currX : startX;
                        double top = currY < startY ? currY : startY;
                        double width = diffX < 0 ? -diffX : diffX;
                        double height = diffY < 0 ? -diffY : diffY;
                        selectionRegion = new Rect(left, top, width, height);
                    }
                    else
                    {
                        // Judgement whether the Capture size is initialized
                        if (DefaultSize != null && updateType == UpdateMaskType.ForMouseLeftButtonUp)
                        {
                            isMaskDragging = true;
                        }
                        else
                        {
                            isMaskDragging = false;
                        }
                    }
                }

                // Show get height & Witdth 
                ShowRegionSizePanel();
            }
            catch (Exception)
            {
            }
        }

        // Update Capture region
        internal void UpdateSelectionRegion(Rect region)
        {
            // Lets other objects set the region directly; the border and mask follow it only on
            // the next OnMouseMove.
            selectionRegion = region;
            ShowRegionSizePanel();
        }

        // Remove ToolBar
        internal void RemoveToolBar()
        {
            // Hides the toolbar rather than removing it, so it stays in Children for CreateToolBar
            // to reuse.
            toolBar.Visibility = Visibility.Hidden;
        }

        // Show get height & Witdth 
        private void ShowRegionSizePanel()
        {
            try
            {
                // The previous panel is removed on every call and a new one is built, so at most
                // one size label is on the canvas at a time.
                Children.Remove(regionSizePanel);

                if (selectionRegion.IsEmpty)
                {
                    return;
                }

                if (selectionRegion.Left <= ActualWidth && selectionRegion.Top <= ActualHeight)
                {
                    // Placed 24 units above the selection's top-left corner; the displayed width
                    // and height pass through Utils.ResizeValueFromDpi.
                    regionSizePanel = new RegionSizePanel(selectionRegion.Left + 2, selectionRegion.Top - 24);
                    regionSizePanel.SetRegionSizeText(Utils.ResizeValueFromDpi(selectionRegion.Width), Utils.ResizeValueFromDpi(selectionRegion.Height));
                    Children.Add(regionSizePanel);
                }
            }
            catch (Exception)
            {
            }
        }

        // Hide Capture
        private void HideMask()
        {
            if (IsMouseCaptured) ReleaseMouseCapture();
            // Only a real drag, or a DefaultSize click, shows the region object and resets the
            // drag state; otherwise the start point survives.
            if (isMaskDragging)
            {
                //显示surface 
                SetIndicator(this.selectionRegion);

                ClearSelectionData();
            }
        }

        // Clear Capture & Mask
        private void ClearSelectionData()
        {
            try
            {
                isMaskDragging = false;
                selectionEndPoint = null;
                selectionStartPoint = null;
                selectionBorder.Visibility = Visibility.Hidden;
            }
            catch (Exception)
            {
            }
        }     
        
        // Show RegionObject
        private void SetIndicator(Rect region)
        {
            try
            {
                if (regionObject == null)
                    return;
                // Regions smaller than the region object's minimum size are ignored, and the
                // object keeps its previous size and place.
                if (region.Width < regionObject.MinWidth || region.Height < regionObject.MinHeight)
                    return;

                regionObject.Width = region.Width;
                regionObject.Height = region.Height;
                Canvas.SetLeft(regionObject, region.Left);
                Canvas.SetTop(regionObject, region.Top);
                regionObject.Visibility = Visibility.Visible;
            }
            catch (Exception)
            {
            }
        }

        // getRegionObject
        private Rect GetIndicator()
        {
            // Reads the region object's current placement back as a Rect, using its rendered size.
            return new Rect(
                Canvas.GetLeft(regionObject),
                Canvas.GetTop(regionObject),
                regionObject.ActualWidth,
                regionObject.ActualHeight);
        }

        // Set language to toolbar buttons
        public void BindLanguage(string exitText, string completeText)
        {
            // Before OnLoaded there is no toolbar, and the texts are dropped.
            if (toolBar == null) return;

            toolBar.ExitToolTip = exitText;
            toolBar.CompleteToolTip = completeText;
            toolBar.SetButtonToolTip();
        }

        /// <summary>
        /// Crops the load-time snapshot to the region. An empty Pbgra32 target of the region's
        /// pixel size is turned into a System.Drawing bitmap, and the source rectangle of the
        /// snapshot is drawn into it at (0,0). Returns null when there is no snapshot or when
        /// anything throws.
        /// </summary>
        internal System.Drawing.Bitmap RegionCapture(Rect region)
        {
            try {
                System.Drawing.Rectangle rect = Utils.ToRectangle(region);
                System.Drawing.Rectangle createdRect = new System.Drawing.Rectangle(0, 0, rect.Width, rect.Height);
                if (originalScreen == null)
                {
                    return null;
                }
                double dpi = Utils.GetCurrentDpi();
                RenderTargetBitmap renderBmp = new RenderTargetBitmap(rect.Width, rect.Height, dpi, dpi,
                    PixelFormats.Pbgra32);
                System.Drawing.Bitmap bitmap = Utils.BitmapSourceToBitmap(renderBmp);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    g.DrawImage(originalScreen, createdRect, rect, System.Drawing.GraphicsUnit.Pixel);
                }
                return bitmap;
            }
            catch (Exception)
            {
                 
            }
            return null;
        }

        public System.Drawing.Bitmap IrregularCapture(IrregularObject irregularObject, MaskWindow window)
        {
            try
            {
                // Bounds and every point go through Utils.ResizeValueFromDpi and are shifted by
                // the window's Left and Top, so both share one coordinate space for GetIrregular.
                List<Point> points = new List<Point>();
                Rect irregularRect = irregularObject.Bounds;
                irregularRect = new Rect(Utils.ResizeValueFromDpi(irregularRect.X), Utils.ResizeValueFromDpi(irregularRect.Y), Utils.ResizeValueFromDpi(irregularRect.Width), Utils.ResizeValueFromDpi(irregularRect.Height));

                Rect windowRect = new Rect(window.Left + irregularRect.Left, window.Top + irregularRect.Top, irregularRect.Width, irregularRect.Height);
                //points
                foreach (Point pt in irregularObject.Points)
                {
                    points.Add(new Point((Utils.ResizeValueFromDpi(pt.X) + window.Left), Utils.ResizeValueFromDpi(pt.Y) + window.Top));
                }
                return IrregularCapture(windowRect, points.ToArray());

            }
            catch (Exception)
            {
                return null;
            }
        }

        // Make irregular screenshot
        public System.Drawing.Bitmap IrregularCapture(Rect r, Point[] points)
        {
            // A null stream, from zero size or a failure, gives a null bitmap.
            var stream = GetIrregular(points, r.Width, r.Height, r.X, r.Y);
            if (stream == null)
            {
                return null;
            }

            // The stream is not disposed here, because a GDI+ bitmap built from a stream reads
            // from it for the bitmap's whole lifetime.
            return new System.Drawing.Bitmap(stream);

        }

        // Get irregular data stream
        public System.IO.Stream GetIrregular(Point[] points, double width, double height, double x, double y)
        {
            try
            {
                List<byte> pointTypes = new List<byte>();

                // Get all the points you need to draw
                List<System.Drawing.Point> pointList = new List<System.Drawing.Point>();

                // Points are made relative to the crop's top-left and truncated to int; example:
                // x=10 and point X 15.7 give 5. Every point is typed as a line segment.
                foreach (Point v in points)
                {
                    pointList.Add(new System.Drawing.Point((int)(v.X - x), (int)(v.Y - y)));
                    pointTypes.Add((byte)System.Drawing.Drawing2D.PathPointType.Line);
                }

                System.IO.MemoryStream stream = new System.IO.MemoryStream();

                if (width <= 0.0 || height <= 0.0)
                    return null;

                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap((int)width, (int)height))
                {
                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath(pointList.ToArray(), pointTypes.ToArray()))
                        {
                            // Clipping to the polygon means DrawImage copies only the snapshot
                            // pixels inside the shape into the new bitmap; pixels outside it stay
                            // as the bitmap's initial values.
                            graphics.SetClip(path);
                            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, (int)width, (int)height);
                            System.Drawing.Rectangle rect2 = new System.Drawing.Rectangle((int)x, (int)y, (int)width, (int)height);
                            graphics.DrawImage(this.originalScreen, rect, rect2, System.Drawing.GraphicsUnit.Pixel);
                            // Every pixel whose packed ARGB is exactly 0 is replaced with
                            // Color.Transparent. This reads and writes each pixel, so the cost
                            // grows with width times height.
                            for (int i = 0; i < bitmap.Width; i++)
                            {
                                for (int t = 0; t < bitmap.Height; t++)
                                {
                                    if (bitmap.GetPixel(i, t).ToArgb() == 0)
                                    {
                                        bitmap.SetPixel(i, t, System.Drawing.Color.Transparent);
                                    }
                                }

                            }
                            // Rewinding to position 0 lets the caller read the PNG from its start.
                            bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                            stream.Position = 0;
                        }
                    }

                    return stream;
                }
            }
            catch (Exception)
            {
                return null;
            }


        }


        /// <summary>
        /// Shows a window the size of the primary screen holding the bitmap clipped by the path's
        /// geometry, renders it with ToImageSource, closes the window, and writes the result as PNG
        /// to a fixed file in the temp folder.
        /// </summary>
        public void IrregularCapture(System.Drawing.Bitmap srcBitmap, System.Windows.Shapes.Path path)
        {
            System.Windows.Controls.Image img = new System.Windows.Controls.Image();
            img.Width = SystemParameters.PrimaryScreenWidth;
            img.Height = SystemParameters.PrimaryScreenHeight;
            img.Source = Utils.ToBitmapSource(srcBitmap);
            img.Clip = path.Data;

            Window wnd = new Window();
            wnd.Width = SystemParameters.PrimaryScreenWidth;
            wnd.Height = SystemParameters.PrimaryScreenHeight;
            wnd.Content = img;
            wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            wnd.Show();

            img.Source = ToImageSource(wnd);
            wnd.Close();


            string sTempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "1.png");
            // FileMode.CreateNew throws if the file already exists, so an earlier file is deleted
            // first.
            if (System.IO.File.Exists(sTempFile))
            {
                System.IO.File.Delete(sTempFile);
            }

            using (System.IO.FileStream stream = new System.IO.FileStream(sTempFile, System.IO.FileMode.CreateNew))
            {
                System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(img.Source as System.Windows.Media.Imaging.BitmapSource));
                encoder.Save(stream);
                stream.Flush();
            }
        }

        /// <summary>
        /// Renders the element at its explicit Width and Height with the current DPI; an element
        /// sized only by layout has NaN for these.
        /// </summary>
        public ImageSource ToImageSource(FrameworkElement obj)
        {
            double dpi = Utils.GetCurrentDpi();
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)obj.Width, (int)obj.Height, dpi, dpi, PixelFormats.Pbgra32);
            bitmap.Render(obj);

            return bitmap;
        }

        /// <summary>
        /// Tells UpdateSelectionRegion whether it is called from a move, where a released button
        /// ends the drag, or from the button release.
        /// </summary>
        private enum UpdateMaskType
        {
            ForMouseMoving,
            ForMouseLeftButtonUp
        }
    }
}
