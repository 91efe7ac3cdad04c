/*
 * Thrown when expression text cannot be parsed; it adds no members.
 */
using System;

namespace MathCurve.Core.Expressions
{
    public class ExpressionParseException : Exception
    {
    }
}
