/*
 * Base node of an expression tree, plus a factory for its named subclasses. Compute evaluates the
 * children first and passes their values to Apply. Clone and Simplify rebuild the tree, and D, D2
 * and DD chain Derivative calls. Subclasses set Type and override what they need, such as Apply,
 * Clone and Derivative.
 */
using System;
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects
{
  public class Funject : IFunject
  {
    #region FACTORY

    /// <summary>
    /// Names are matched case-insensitively, and this list must stay in step with byName.
    /// </summary>
    public static bool isFunject(string name)
    {
      switch (name.ToUpper())
      {
        case "SUM":
        case "SUB":
        case "MUL":
        case "DIV":
        case "POW":
        // functions count 1
        case "NEG":
        case "SQR":
        case "SQRT":
        case "EXP":
        case "LN":
        case "SIN":
        case "COS":
        case "TAN":
        case "COT":
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Returns null for an unknown name or a wrong argument count. The binary names need at least
    /// two args and ignore any extras, while the unary ones need exactly one; for example,
    /// byName("sin", [x, y]) gives null.
    /// </summary>
    public static IFunject byName(string name, List<IFunject> args)
    {
      IFunject result = null;

      switch (name.ToUpper())
      {
        case "SUM":
          if (args.Count > 1)
            result = new Funjects.General.FSum(args[0], args[1]);
          break;
        case "SUB":
          if (args.Count > 1)
            result = new Funjects.General.FSub(args[0], args[1]);
          break;
        case "MUL":
          if (args.Count > 1)
            result = new Funjects.General.FMul(args[0], args[1]);
          break;
        case "DIV":
          if (args.Count > 1)
            result = new Funjects.General.FDiv(args[0], args[1]);
          break;
        case "POW":
          if (args.Count > 1)
            result = new Funjects.General.FPow(args[0], args[1]);
          break;

        // functions count - 1
        case "NEG":
          if (args.Count == 1)
            result = new Funjects.General.FNeg(args[0]);
          break;
        case "SQR":
          if (args.Count == 1)
            result = new Funjects.General.FSqr(args[0]);
          break;
        case "SQRT":
          if (args.Count == 1)
            result = new Funjects.General.FSqrt(args[0]);
          break;
        case "EXP":
          if (args.Count == 1)
            result = new Funjects.General.FExp(args[0]);
          break;
        case "LN":
          if (args.Count == 1)
            result = new Funjects.General.FLn(args[0]);
          break;
        case "SIN":
          if (args.Count == 1)
            result = new Funjects.Trigonometry.FSin(args[0]);
          break;
        case "COS":
          if (args.Count == 1)
            result = new Funjects.Trigonometry.FCos(args[0]);
          break;
        case "TAN":
          if (args.Count == 1)
            result = new Funjects.Trigonometry.FTan(args[0]);
          break;
        case "COT":
          if (args.Count == 1)
            result = new Funjects.Trigonometry.FCot(args[0]);
          break;
      }
      return result;
    }

    #endregion

    #region FUNCTION

    /// <summary>
    /// Prefix used by the default ToString; subclasses replace it.
    /// </summary>
    private String _type = "FUNJECT";
    private List<IFunject> _args;

    public string Type
    {
      get { return _type; }
      protected set { _type = value; }
    }

    public List<IFunject> Args
    {
      get { return _args; }
    }

    public Funject()
    {
      _args = new List<IFunject>();
    }

    public Funject(List<IFunject> args)
    {
      // A null list becomes an empty one, so Args is never null.
      _args = args ?? new List<IFunject>();
    }

    /// <summary>
    /// Deep-copies the arguments but yields a plain Funject with the same Type, so a subclass that
    /// does not override this loses its own Apply and Derivative in the copy.
    /// </summary>
    public virtual IFunject Clone()
    {
      var toR = new Funject();
      foreach (var item in Args)
        toR.Args.Add(item.Clone());
      toR.Type = Type;
      return toR;
    }

    public virtual double Apply(List<double> args)
    {
      return Double.NaN;
    }

    /// <summary>
    /// Evaluates the children recursively with the same variable map, then combines their values in
    /// Apply; the base Apply gives NaN.
    /// </summary>
    public virtual double Compute(Dictionary<string, double> vars)
    {
      var toR = new List<double>();
      foreach (var item in Args)
        toR.Add(item.Compute(vars));
      return Apply(toR);
    }

    public virtual IFunject Simplify()
    {
      // Works on a clone so the original tree is untouched; the base only replaces each child on
      // the copy with its simplified form.
      var toR = Clone();
      for (int i = 0; i < toR.Args.Count; i++)
        toR.Args[i] = toR.Args[i].Simplify();
      return toR;
    }

    public virtual IFunject Derivative(String variable)
    {
      return null;
    }

    public IFunject D(String variable)
    {
      return this.Derivative(variable);
    }

    /// <summary>
    /// Needs a non-null first derivative; the base Derivative returns null, so D2 on such a node
    /// throws NullReferenceException.
    /// </summary>
    public IFunject D2(String variable)
    {
      return D(variable).D(variable);
    }

    public IFunject DD(List<String> variables)
    {
      // Differentiates once per listed variable, in order; an empty list returns this node itself,
      // not a copy.
      IFunject toR = this;
      foreach (String variable in variables)
        toR = toR.D(variable);
      return toR;
    }

    public override string ToString()
    {
      return ToString(false);
    }

    /// <summary>
    /// Prefix form Type(arg1,arg2,...), with each argument formatted using the same natural flag.
    /// </summary>
    public virtual String ToString(bool natural)
    {
      var list = new List<String>();
      foreach (var item in Args)
        list.Add(item.ToString(natural));
      return Type + "(" + String.Join(",", list.ToArray()) + ")";
    }

    #endregion
  }
}
