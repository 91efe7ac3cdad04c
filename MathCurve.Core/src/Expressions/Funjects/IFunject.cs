/*
 * Contract for expression tree nodes: each has a type tag and child Args and can be cloned,
 * evaluated, simplified, differentiated and printed.
 */
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects
{
    /// <summary>
    /// Funject Interface
    /// </summary>
    public interface IFunject
    {
        string Type { get; }
        List<IFunject> Args { get; }

        IFunject Clone();

        /// <summary>
        /// Combines already computed child values. Compute instead takes variable values by name,
        /// and that map may be left out.
        /// </summary>
        double Apply(List<double> args);
        double Compute(Dictionary<string, double> variables = null);

        IFunject Simplify();

        IFunject Derivative(string variable);
        IFunject D(string variable);
        IFunject D2(string variable);
        IFunject DD(List<string> variables);

        string ToString(bool natural);
    }
}
