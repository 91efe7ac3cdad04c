/*
 * Square node that evaluates a*a, differentiates by the chain rule and prints a ^ 2 in natural
 * form.
 */
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
  public class FSqr : Funject
  {
    public FSqr(IFunject a)
    {
      Args.Add(a);
      Type = "sqr";
    }

    public override IFunject Clone()
    {
      return new FSqr(Args[0].Clone());
    }

    public override double Apply(List<double> args)
    {
      if (args.Count == 1)
        return args[0] * args[0];
      return double.NaN;
    }

    public override IFunject Derivative(string variable)
    {
      // (a²)' = 2*(a*a'), where the plain copy of a is cloned.
      return new FMul(new FNumber(2), new FMul(Args[0].Clone(), Args[0].D(variable)));
    }

    public override string ToString(bool natural)
    {
      // Compound operands get their own brackets and the whole power is bracketed too, giving
      // ((...) ^ 2) for a sum.
      if (natural)
        return "(" + (Args[0] is FSub || Args[0] is FSum || Args[0] is FMul || Args[0] is FDiv || Args[0] is FPow ? "(" + Args[0].ToString(true) + ")" : Args[0].ToString(true)) + " ^ 2)";
      else 
        return base.ToString(false);
    }
  }
}
