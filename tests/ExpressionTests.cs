/*
 * xUnit tests for the expression parser. Each case turns text into an IFunject tree through
 * Expression and checks one of these: its value with x = 2 and y = 3, its prefix and natural
 * printing, derivatives, cloning, or simplification. Malformed text must throw
 * ExpressionParseException. One test switches the current culture and restores it in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MathCurve.Core.Expressions;
using MathCurve.Core.Expressions.Funjects;
using Xunit;

namespace MathCurve.Core.Tests
{
    public class ExpressionTests
    {
        /// <summary>
        /// These values are shared by every test. A variable outside them, such as z, computes to
        /// NaN.
        /// </summary>
        private static readonly Dictionary<string, double> Vars = new Dictionary<string, double> { { "x", 2 }, { "y", 3 } };

        private static IFunject Parse(string text)
        {
            return new Expression(text).Funject;
        }

        private static double Compute(string text)
        {
            return Parse(text).Compute(Vars);
        }

        [Fact]
        public void ParsesWithPrecedenceAndUnarySigns()
        {
            // Plain ToString gives the prefix form. Precedence makes 2*3 a subtree of the sum.
            Assert.Equal("sum(Number(1),mul(Number(2),Number(3)))", Parse("1+2*3").ToString());
            Assert.Equal(7, Compute("1 + 2*3"));
            Assert.Equal(-0.5, Compute("1 - 3/2"));
            Assert.Equal(-6, Compute("-(1+2)*2"));
            // With x = 2 and y = 3, this is +2 - (-3) = 5.
            Assert.Equal(5, Compute("+x - -y"));
            // The result 512 shows that ^ groups to the right: 2^(3^2) = 2^9. Grouping to the left
            // would give 64.
            Assert.Equal(512, Compute("2^3^2"));
            // The result -4 shows that unary minus binds looser than ^: -(2^2).
            Assert.Equal(-4, Compute("-x^2"));
        }

        [Fact]
        public void ParsesDecimalsWhateverTheCulture()
        {
            var previous = CultureInfo.CurrentCulture;
            // InvariantCulture is read-only, so it is cloned before its separators are changed.
            // Under this culture a point would normally be a group separator, which checks that
            // "1.5" is still read as 1.5.
            var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo.CurrentCulture = comma;
            try
            {
                Assert.Equal(3.5, Compute("1.5 + x"));
            }
            finally
            {
                // Restoring in finally keeps the comma culture from reaching later tests on this
                // thread, even when the assert fails.
                CultureInfo.CurrentCulture = previous;
            }
        }

        [Fact]
        public void ParsesFunctionsAndConstants()
        {
            // The third argument asks for equality to 12 decimal places.
            Assert.Equal(1 + Math.E, Compute("sin(pi/2) + e"), 12);
            Assert.Equal(1, Compute("cos(0) * tan(pi/4) * cot(pi/4)"), 12);
            Assert.Equal(3, Compute("sqrt(sqr(3)) + ln(exp(0))"), 12);
            Assert.Equal(-2, Compute("neg(x)"));
            Assert.Equal(8, Compute("pow(2, 3)"));
            // The value is sub(3, 8/2) = 3 - 4 = -1.
            Assert.Equal(-1, Compute("sub(sum(1, 2), div(mul(2, 4), 2))"));
        }

        [Fact]
        public void ComputesWithVariables()
        {
            Assert.Equal(8, Compute("x*y + x"));
            // Assert.Equal counts NaN as equal to NaN, so this checks that the unknown z makes the
            // result NaN.
            Assert.Equal(double.NaN, Compute("x + z"));
        }

        [Fact]
        public void SettingSourceParsesAgain()
        {
            var expression = new Expression("x");
            // Assigning Source parses again, so Funject follows the new text.
            expression.Source = "x*y";
            Assert.Equal("mul(var(x),var(y))", expression.Funject.ToString());
        }

        /// <summary>
        /// The cases cover a dangling operator, unclosed or extra parentheses, an empty argument
        /// list, two operands with no operator, and an unknown character.
        /// </summary>
        [Theory]
        [InlineData("2+")]
        [InlineData("(1")]
        [InlineData("x+*2")]
        [InlineData("sin()")]
        [InlineData("x)")]
        [InlineData("((x)")]
        [InlineData("2 3")]
        [InlineData("x $")]
        public void InvalidTextThrows(string text)
        {
            Assert.Throws<ExpressionParseException>(() => new Expression(text));
        }

        [Fact]
        public void Differentiates()
        {
            // d(x*y)/dx = y = 3. d(x/y)/dy = -x/y² = -2/9. The second derivative of x³ is 6x = 12.
            Assert.Equal(3, Parse("x*y").D("x").Compute(Vars), 12);
            Assert.Equal(-2.0 / 9, Parse("x/y").D("y").Compute(Vars), 12);
            Assert.Equal(12, Parse("x^3").D2("x").Compute(Vars), 12);
            Assert.Equal(-Math.Sin(2), Parse("sin(x)").D2("x").Compute(Vars), 12);
            // DD differentiates by x and then by y. The mixed derivative of x*y is 1.
            Assert.Equal(1, Parse("x*y").DD(new List<string> { "x", "y" }).Compute(Vars), 12);
        }

        [Fact]
        public void PrintsInPrefixAndNaturalForm()
        {
            var f = Parse("(x+1)^2*y - sin(x)/e");
            Assert.Equal("sub(mul(pow(sum(var(x),Number(1)),Number(2)),var(y)),div(sin(var(x)),const(E)))", f.ToString());
            // ToString(true) gives infix form with parentheses only where precedence needs them,
            // and the constant e prints as E.
            Assert.Equal("(x + 1)^2*y - sin(x)/E", f.ToString(true));
            Assert.Equal("x - (y - 1)", Parse("x-(y-1)").ToString(true));
            // The derivative of sqrt(x) prints as 1/(2*sqrt(x)).
            Assert.Equal("1/(2*sqrt(x))", Parse("sqrt(x)").D("x").ToString(true));
            Assert.Equal("(x*y)^(x/2)", Parse("(x*y)^(x/2)").ToString(true));
        }

        [Fact]
        public void ClonesIntoAnIndependentTree()
        {
            var f = Parse("x*(y+1)");
            var clone = f.Clone();
            Assert.NotSame(f, clone);
            // Args[1] is the (y+1) subtree. A separate instance there shows the children are
            // copied too.
            Assert.NotSame(f.Args[1], clone.Args[1]);
            Assert.Equal(f.ToString(), clone.ToString());
            Assert.Equal(8, clone.Compute(Vars));
        }

        [Fact]
        public void SimplifiesToTheSameKind()
        {
            var f = Parse("1 + (x+1)^2*sin(pi/2)");
            var simplified = f.Simplify();
            // Simplify leaves both printed forms unchanged here, and the value is 1 + (2+1)²·1 =
            // 10.
            Assert.Equal(f.ToString(), simplified.ToString());
            Assert.Equal(f.ToString(true), simplified.ToString(true));
            Assert.Equal(10, simplified.Compute(Vars), 12);
        }
    }
}
