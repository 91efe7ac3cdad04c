/*
 * Binary power node a^b. It evaluates with Math.Pow, differentiates symbolically and prints with
 * parentheses where needed.
 */
using System;
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
    public class FPow : Funject
    {
        public FPow(IFunject a, IFunject b)
        {
            Args.Add(a);
            Args.Add(b);
            this.Type = "pow";
        }

        public override IFunject Clone()
        {
            return new FPow(Args[0].Clone(), Args[1].Clone());
        }

        /// <summary>
        /// Receives the already computed operand values, and any count other than two yields NaN.
        /// </summary>
        public override double Apply(List<double> args)
        {
            if (args.Count == 2)
                return Math.Pow(args[0], args[1]);
            else
                return double.NaN;
        }

        /// <summary>
        /// Picks the rule by which operands are plain numbers; FConstant counts as one, since it
        /// derives from FNumber. Both numbers give 0. A number base a gives ln(a)·a^b·b'. A number
        /// exponent b gives b·a^(b-1)·a'. Otherwise the result is a^b·(b'·ln a + b·a'/a). Example:
        /// x^3 gives 3·x^2·x'.
        /// </summary>
        public override IFunject Derivative(string variable)
        {
            IFunject a = Args[0];
            IFunject b = Args[1];

            if (a is FNumber && b is FNumber)
                return new FNumber(0);
            else if (a is FNumber)
                return new FMul(new FNumber(Math.Log((a as FNumber).Value)), new FMul(this.Clone(), b.D(variable)));
            else if (b is FNumber)
                return new FMul(b.Clone(), new FMul(new FPow(a.Clone(), new FNumber((b as FNumber).Value - 1)), a.D(variable)));
            else
                return new FMul(this.Clone(), new FSum(new FMul(b.D(variable), new FLn(a.Clone())), new FMul(b.Clone(), new FDiv(a.D(variable), a.Clone()))));
        }

        public override string ToString(bool natural)
        {
            string exStr = "";

            IFunject a = Args[0];
            IFunject b = Args[1];

            if (natural)
            {
                // A compound base is wrapped in parentheses, another power included. A power
                // exponent is not wrapped, because the parser reads a^b^c as a^(b^c).
                exStr += ((a is FSub) || (a is FSum) || (a is FMul) || (a is FDiv) || (a is FPow)) ? "(" + a.ToString(true) + ")" : a.ToString(true);
                exStr += "^";
                exStr += ((b is FSub) || (b is FSum) || (b is FMul) || (b is FDiv)) ? "(" + b.ToString(true) + ")" : b.ToString(true);
            }
            else
                exStr = base.ToString(false);

            return exStr;
        }
    }
}
