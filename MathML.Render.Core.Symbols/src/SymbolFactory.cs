/*
 * Builds the control for one MathML element from its name. Each control gets the element's
 * markup and its level, and parses the markup itself. Names it does not know give null and
 * ok false, so callers drop them.
 */
using System.Xml.Linq;

namespace MathML.Render.Core.Symbols
{
    public static class SymbolFactory
    {
        public static BaseControl CreateSymbol(string name, XElement node, int lv, out bool ok)
        {
            string source = node.ToString();
            BaseControl control = null;
            switch (name)
            {
                case "mrow": control = new MathRow(source, lv); break;
                case "mi": control = new IdentifierText(source, lv); break;
                case "mn": control = new NumberText(source, lv); break;
                case "mo": control = new MathOperator(source, lv); break;
                case "mfrac": control = new mfrac(source, lv); break;
                case "msup": control = new MathSuperscript(source, lv); break;
                case "msubsup": control = new msubsup(source, lv); break;
                case "msqrt": control = new SquareRoot(source, lv); break;
                case "mroot": control = new mroot(source, lv); break;
                case "mover": control = new mover(source, lv); break;
                case "munder": control = new munder(source, lv); break;
                case "mtable": control = new mtable(source, lv); break;
                case "mtd": control = new MathTableCell(source, lv); break;
            }
            ok = control != null;
            return control;
        }
    }
}
