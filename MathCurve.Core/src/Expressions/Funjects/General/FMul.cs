/*
 * Product node that multiplies two values, differentiates by the product rule and prints in either
 * prefix or infix form.
 */
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
  public class FMul : Funject
  {
    public FMul(IFunject a, IFunject b)
    {
      Args.Add(a);
      Args.Add(b);
      Type = "mul";
    }

    public override IFunject Clone()
    {
      return new FMul(Args[0].Clone(), Args[1].Clone());
    }

    public override double Apply(List<double> args)
    {
      if (args.Count == 2)
        return args[0] * args[1];
      return double.NaN;
    }

    public override IFunject Derivative(string variable)
    {
      // Product rule: (a*b)' = a'*b + b'*a, with the undifferentiated factor cloned into each
      // term.
      return new FSum(new FMul(Args[0].D(variable), Args[1].Clone()), new FMul(Args[1].D(variable), Args[0].Clone()));
    }

    public override string ToString(bool natural)
    {
      var toR = "";
      if (natural)
      {
        // Sums and differences are wrapped in brackets so precedence survives, as in (x+1)*y.
        toR += Args[0] is FSub || Args[0] is FSum ? "(" + Args[0].ToString(true) + ")" : Args[0].ToString(true);
        toR += "*";
        toR += Args[1] is FSub || Args[1] is FSum ? "(" + Args[1].ToString(true) + ")" : Args[1].ToString(true);
      }
      else toR = base.ToString(false);

      return toR;
    }
  }
}
