/*
 * Lays out a MathML element that has a base, a subscript and a superscript. The three child
 * elements are built by SymbolFactory, with both scripts one level smaller than the base. At
 * arrange time the base is pushed down to make room for the upper script, and the middle of the
 * base becomes the control's center line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// msubsup.xaml 的交互逻辑
    /// </summary>
    public partial class msubsup : BaseControl
    {
        public msubsup(string source, int lv)
            : base(source, lv)
        {
            InitializeComponent();
        }

        protected override void OnInitData()
        {
            base.OnInitData();

            List<XElement> elements = XElement.Parse(Source).Elements().ToList<XElement>();

            // Other child counts leave every content area empty.
            if (elements.Count() == 3)
            {
                bool ok = false;
                // elements[1] goes into content2 and elements[2] into content3, each one level
                // deeper than the base.
                BaseControl sym1 = SymbolFactory.CreateSymbol(elements[1].Name.ToString().Trim(),
                    elements[1], Level + 1, out ok);

                if (ok) this.content2.Content = sym1;

                ok = false;
                BaseControl base_sym = SymbolFactory.CreateSymbol(elements[0].Name.ToString().Trim(),
                    elements[0], Level, out ok);
                if (ok) this.content1.Content = base_sym;

                ok = false;
                BaseControl sym2 = SymbolFactory.CreateSymbol(elements[2].Name.ToString().Trim(),
                    elements[2], Level + 1, out ok);

                if (ok) this.content3.Content = sym2;
            }
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size size = base.ArrangeOverride(arrangeBounds);
            if (this.content3.ActualHeight != double.NaN)
            {
                // The base drops by the amount that content3 is taller than 60% of the base. With
                // content3 at 30 and the base at 40, the base's top margin is 30 - 24 = 6; with
                // content3 at 20 it would be -4 and is clamped to 0.
                double height = this.content3.ActualHeight - this.content1.ActualHeight * 0.6;
                height = height > 0 ? height : 0;
                // Changing the margin invalidates layout, so the new offset is applied on the next
                // pass.
                this.content1.Margin = new Thickness(0, height, 0, 0);
            }

            // Reads the margin that was just set, so the center line tracks the shifted base.
            this.CenterLineHeight = this.content1.Margin.Top +
                this.content1.ActualHeight / 2;
            return size;
        }
    }
}
