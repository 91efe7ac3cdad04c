/*
 * Natural logarithm of its single argument with Math.Log, which gives NaN for negative input and
 * negative infinity for zero. Derivative is D(a)/a, and printing uses the base format.
 */
using System;
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
    public class FLn : Funject
    {
        public FLn(IFunject a)
        {
            Args.Add(a);
            Type = "ln";
        }

        public override IFunject Clone()
        {
            return new FLn(Args[0].Clone());
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 1) return Math.Log(args[0]);
            else return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            return new FDiv(Args[0].D(variable), Args[0].Clone());
        }
    }
}
