/*
 * Renders a MathML table as a WPF grid. OnInitData sizes the grid to the row count and to the
 * widest row, then puts each mtd cell, built by SymbolFactory at the same level, into its row and
 * column. During arrange, every row's cells get top margins that line up their center lines, and
 * the table reports half the grid height as its own center line.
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
    /// mtable.xaml 的交互逻辑
    /// </summary>
    public partial class mtable : BaseControl
    {
        public mtable(string source, int lv)
            : base(source, lv)
        {
            InitializeComponent();
        }

        protected override void OnInitData()
        {
            base.OnInitData();

            // Only direct mtr children are read; other child elements are skipped.
            List<XElement> mtr_s = XElement.Parse(this.Source).Elements("mtr").ToList();
            int max_col = 0;

            foreach (XElement mtr in mtr_s)
            {
                this.grid.RowDefinitions.Add(new RowDefinition());
                // Rows may have different cell counts; the grid gets as many columns as the
                // longest row, and shorter rows leave their trailing cells empty.
                max_col = Math.Max(max_col, mtr.Elements("mtd").ToList().Count());
            }

            for (int i = 0; i < max_col; i++)
            {
                this.grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            List<XElement> mtd_s = null;
            BaseControl sym = null;
            bool ok = false;
            for (int i = 0; i < mtr_s.Count; i++)
            {
                mtd_s = mtr_s[i].Elements("mtd").ToList();
                for (int j = 0; j < mtd_s.Count; j++)
                {
                    ok = false;
                    // Each cell gets the table's own Level, so text in the table is not shrunk.
                    sym = SymbolFactory.CreateSymbol(mtd_s[j].Name.ToString().Trim(),
                        mtd_s[j], this.Level, out ok);
                    sym.Margin = new Thickness(2, 2, 2, 2);
                    if (ok)
                    {
                        // A cell is added to the grid only when the factory reports success, so a
                        // failed cell leaves its slot empty.
                        this.grid.Children.Add(sym);
                        Grid.SetRow(sym, i);
                        Grid.SetColumn(sym, j);
                    }
                }
            }
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeBounds)
        {
            Size size = base.ArrangeOverride(arrangeBounds);
            this.CenterLineHeight = this.grid.ActualHeight / 2;

            List<BaseControl> childs;
            double child_center;

            for (int i = 0; i < this.grid.RowDefinitions.Count; i++)
            {
                // Only children that are BaseControl instances take part in the row alignment.
                childs = (from o in this.grid.Children.OfType<BaseControl>()
                          where Grid.GetRow(o) == i
                          select o).ToList();

                if (childs.Count == 0) continue;

                // The cell with the lowest center line sets the row's target line; every other
                // cell is moved down to meet it.
                child_center = childs.Max(o => o.CenterLineHeight);

                foreach (BaseControl ba in childs)
                {
                    // Only the top margin is replaced, and the 2-unit left, right and bottom
                    // margins set at creation are kept. With center lines of 10 and 16, the top
                    // margins become 6 and 0.
                    ba.Margin = new Thickness(ba.Margin.Left, child_center - ba.CenterLineHeight,
                        ba.Margin.Right, ba.Margin.Bottom);
                }
            }
            return size;
        }
    }
}
