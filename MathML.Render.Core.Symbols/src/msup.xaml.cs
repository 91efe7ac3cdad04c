/*
 * Lays out a base with its superscript to the right, building the two from the markup's two child
 * elements, with the superscript one level deeper. Arranging then pushes the base down so the
 * superscript sits above it. CenterLineHeight follows the middle of the base, so a row aligns on
 * the base rather than on the raised exponent.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace MathML.Render.Core.Symbols
{
    /// <summary>
    /// msup.xaml 的交互逻辑
    /// </summary>
    public partial class MathSuperscript : BaseControl
    {
        public MathSuperscript(string source, int lv)
            : base(source, lv)
        {
            InitializeComponent();
        } 
        

        protected override void OnInitData()
        {
            base.OnInitData();
            //字符串转为XML后获取到的所有节点
            var ChildNodes = XElement.Parse(this.Source).Elements().ToList();

            // Only markup with exactly two child elements is filled; any other count leaves both
            // slots empty.
            if (ChildNodes.Count() == 2)
            { 
                var isSuccess = false;
                var base_control = SymbolFactory.CreateSymbol(ChildNodes[0].Name.ToString().Trim(), ChildNodes[0], this.Level, out isSuccess);
                if (isSuccess)
                {
                    content1.Content = base_control;
                }
                isSuccess = false;
                // The exponent is built at Level + 1, one nesting level deeper than the base.
                var power_control = SymbolFactory.CreateSymbol(ChildNodes[1].Name.ToString().Trim(), ChildNodes[1], this.Level + 1, out isSuccess);
                if (isSuccess)
                {
                    content2.Content = power_control;
                }
            }

        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size= base.ArrangeOverride(arrangeBounds);
            if (content2.ActualHeight != double.NaN)
            {
                // The base drops by however much the superscript's height exceeds 60% of the
                // base's height. With a 20-high superscript and a 30-high base, the offset is 20 -
                // 18 = 2; a taller base gives a negative value, which is clamped to 0.
                var offset = content2.ActualHeight - (content1.ActualHeight * 0.6);
                offset = offset > 0 ? offset : 0;
                content1.Margin = new Thickness(0, offset, 0, 0);
            }
            // The center line is the middle of the base after it has been moved down.
            this.CenterLineHeight = content1.Margin.Top + content1.ActualHeight / 2;
            return size;
        }
    }
}
