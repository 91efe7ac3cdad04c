/*
 * A variable leaf of the expression tree. Compute looks up the name in the dictionary and passes
 * the value through Apply, which returns its single argument. A missing name or a wrong argument
 * count gives NaN rather than an exception. Example: for the name "x", the dictionary {"x": 2}
 * gives 2.
 */
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects
{
    public class FVariable : Funject
    {
        private string _varName;

        public string Name
        {
            get { return _varName; }
        }

        public FVariable(string name)
        {
            Type = "var";
            _varName = name;
        }

        public override IFunject Clone()
        {
            return new FVariable(Name);
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 1) return args[0];
            else return double.NaN;
        }

        public override double Compute(Dictionary<string, double> vars)
        {
            if (vars.ContainsKey(Name)) 
            {
                var args = new List<double>();
                args.Add(vars[Name]);
                return Apply(args);
            }
            else return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            // The names are compared with ordinal, case-sensitive string equality, so "X" and "x"
            // are different variables.
            if (Name == variable) return new FNumber(1);
            return new FNumber(0);
        }

        public override IFunject Simplify()
        {
            return Clone();
        }

        public override string ToString(bool natural)
        {
            if(natural)return Name;
            return Type + "(" + Name + ")";
        }
    }
}
