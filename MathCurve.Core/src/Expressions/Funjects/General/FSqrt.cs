/*
 * Square root of its single argument with Math.Sqrt, which returns NaN for negative input.
 * Derivative builds D(a) / (2 · sqrt(a)) from a clone of this node.
 */
using System;
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
    public class FSqrt : Funject
    {
        public FSqrt(IFunject a)
        {
            Args.Add(a);
            Type = "sqrt";
        }

        public override IFunject Clone()
        {
            return new FSqrt(Args[0].Clone());
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 1) return Math.Sqrt(args[0]);
            else return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            return new FDiv(
                Args[0].D(variable),
                new FMul(new FNumber(2), Clone()));
        }
    }
}
