/*
 * Base class for the formula elements in this set: it carries each element's markup, nesting
 * level, a fresh Guid and the distance from its top to its center line. It turns the WPF
 * Initialized and Loaded events into the overridable hooks OnInitData and OnLoaded. Subclasses
 * parse Source in OnInitData to build their children, then set CenterLineHeight while arranging,
 * so a containing row can line them up.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MathML.Render.Core.Symbols
{
    public class BaseControl : UserControl
    {
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }	

        private string _source;
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }	

        private int _lv;
        public int Level
        {
            get { return _lv; }
            set { _lv = value; }
        }

        /// <summary>
        /// Distance from this control's top down to the line its parent aligns on. It stays 0 until
        /// a subclass sets it in ArrangeOverride, and parents read it after their own base arrange
        /// has arranged the children.
        /// </summary>
        private double _centerLineHeight;

        public double CenterLineHeight
        {
            get { return _centerLineHeight; }
            set { _centerLineHeight = value; }
        }
	

        /// <summary>
        /// Leaves Source null and Level 0; every subclass shown uses the other constructor instead.
        /// </summary>
        public BaseControl()
        {
            _id = Guid.NewGuid();
            this.Initialized += new EventHandler(BaseControl_Initialized);
            this.Loaded += new RoutedEventHandler(BaseControl_Loaded);
            this.HorizontalAlignment = HorizontalAlignment.Center;
            this.VerticalAlignment = VerticalAlignment.Top;
        }
       
        /// <summary>
        /// Source and Level are stored and the Initialized handler is hooked here, before any
        /// derived constructor body runs, so OnInitData always finds the markup it parses.
        /// </summary>
        public BaseControl(string source, int lv)
        {
            _source = source;
            _lv = lv;
            _id = Guid.NewGuid();
            this.Initialized += new EventHandler(BaseControl_Initialized);
            this.Loaded += new RoutedEventHandler(BaseControl_Loaded);
            this.HorizontalAlignment = HorizontalAlignment.Center;
            this.VerticalAlignment = VerticalAlignment.Top;
        }

        /// <summary>
        /// Forwards to OnInitData, where subclasses parse Source and create their child controls.
        /// </summary>
        private void BaseControl_Initialized(object sender, EventArgs e)
        {
           
           OnInitData();
        }
        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            OnLoaded();  
        }
      

        /// <summary>
        /// Empty here, so a control that does not override it keeps whatever its XAML declares.
        /// </summary>
        protected virtual void OnInitData()
        { 

        }
        protected virtual void OnLoaded()
        {
        }

        public virtual void Render()
        {
        }

        public virtual void HorizontalEnlarge(double width)
        {
        }
        public virtual void VerticalEnlarge(double height)
        {
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return base.MeasureOverride(constraint);
        }


        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return base.ArrangeOverride(arrangeBounds);
        }
    }
}
