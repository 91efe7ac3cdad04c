/*
 * Turns an expression string into a funject tree by recursive descent and returns null instead of
 * throwing on a syntax error. GetNextLexem reads one token at a time into _lastLexem. Every
 * Process method uses that token as its lookahead and advances past whatever it consumes.
 * Precedence rises from addition and subtraction, through multiplication and division, to
 * right-associative power and unary signs. Numbers, constants, variables, function calls and
 * brackets bind tightest. Parse accepts a result only when the whole input was consumed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MathCurve.Core.Expressions.Funjects;

namespace MathCurve.Core.Expressions.Parser
{
    public class Parser
    {
        private string _exprStr;
        /// <summary>
        /// Index of the next unread character. GetNextLexem advances it by the length of each
        /// match.
        /// </summary>
        private int _position;
        private int _length;
        /// <summary>
        /// Current lookahead token. A failed read on an unrecognized character leaves it unchanged.
        /// </summary>
        private Lexem _lastLexem;
        private NumberMatch _numberMatch = new NumberMatch();
        private WordMatch _wordMatch = new WordMatch();
        private WhiteSpaceMatch _whiteSpaceMatch = new WhiteSpaceMatch();
        private OperatorMatch _operatorMatch = new OperatorMatch();

        public Parser()
        {
        }

        public IFunject Parse(string expression)
        {
            // State is reset on every call, so one Parser can parse several strings in turn.
            _exprStr = expression;
            _position = 0;
            _length = expression.Length;

            // Empty or whitespace-only input has no first token and yields null.
            if (GetNextLexem())
            {
                IFunject result = ProcessAddition();
                // Any unread input makes the parse fail. Example: if the character after a
                // variable x matches no token, the failed read leaves x as the lookahead. Its type
                // is then not UNDEFINED, so null is returned.
                return _lastLexem.Type == LexemType.UNDEFINED ? result : null;
            }
            else
            {
                return null;
            }
        }

        private bool GetNextLexem()
        {
            string match;
            // At most one whitespace run is skipped, and it is skipped before the end check so
            // trailing spaces count as end of input.
            if ((match = MatchWhiteSpace()) != null)
            {
                _position += match.Length;
            }

            if (_position == _length)
            {
                _lastLexem = new Lexem(LexemType.UNDEFINED, "");
                return false;
            }

            // Operators are tried before words, and words before numbers.
            if ((match = MatchOperator()) != null)
            {
                _position += match.Length;
                _lastLexem = new Lexem(Lexem.Type_OPERATOR, match);

                return true;
            }

            if ((match = MatchWord()) != null)
            {
                _position += match.Length;
                // A word is a function name first, then a constant, otherwise a variable. A name
                // known to both tables therefore parses as a function.
                if (Funject.isFunject(match))
                {
                    _lastLexem = new Lexem(Lexem.Type_FUNCTOR, match);
                }
                else if (FConstant.isConstant(match))
                {
                    _lastLexem = new Lexem(Lexem.Type_CONSTANT, match);
                }
                else
                {
                    _lastLexem = new Lexem(Lexem.Type_VARIABLE, match);
                }

                return true;
            }

            if ((match = MatchNumber()) != null)
            {
                _position += match.Length;
                _lastLexem = new Lexem(Lexem.Type_NUMBER, match);

                return true;
            }

            // Nothing matched, so the position and the previous lookahead stay as they were.
            return false;
        }

        private string MatchOperator()
        {
            return _operatorMatch.Match(_exprStr, _position);
        }

        private string MatchWhiteSpace()
        {
            return _whiteSpaceMatch.Match(_exprStr, _position);
        }

        private string MatchNumber()
        {
            return _numberMatch.Match(_exprStr, _position);
        }

        private string MatchWord()
        {
            return _wordMatch.Match(_exprStr, _position);
        }

        /// <summary>
        /// Left-associative loop: a - b - c builds SUB(SUB(a, b), c). Input that ends right after a
        /// sign, as in "x +", returns null.
        /// </summary>
        private IFunject ProcessAddition()
        {
            IFunject xLeft = ProcessMultiplication();

            if (xLeft != null)
            {
                while (true)
                {
                    if (_lastLexem.Value == "+")
                    {
                        if (!GetNextLexem())
                        {
                            return null;
                        }
                        IFunject xRight = ProcessMultiplication();

                        if (xRight != null)
                        {
                            List<IFunject> funcArgs = new List<IFunject>();
                            funcArgs.Add(xLeft);
                            funcArgs.Add(xRight);
                            xLeft = Funject.byName("SUM", funcArgs);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (_lastLexem.Value == "-")
                    {
                        if (!GetNextLexem())
                        {
                            return null;
                        }
                        IFunject xRight = ProcessMultiplication();

                        if (xRight != null)
                        {
                            List<IFunject> funcArgs = new List<IFunject>();
                            funcArgs.Add(xLeft);
                            funcArgs.Add(xRight);
                            xLeft = Funject.byName("SUB", funcArgs);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                return xLeft;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same loop one level down, so a + b * c groups as SUM(a, MUL(b, c)).
        /// </summary>
        private IFunject ProcessMultiplication()
        {
            IFunject xLeft = ProcessPower();

            if (xLeft != null)
            {
                while (true)
                {
                    if (_lastLexem.Value == "*")
                    {
                        if (!GetNextLexem())
                        {
                            return null;
                        }
                        IFunject xRight = ProcessPower();

                        if (xRight != null)
                        {
                            List<IFunject> funcArgs = new List<IFunject>();
                            funcArgs.Add(xLeft);
                            funcArgs.Add(xRight);
                            xLeft = Funject.byName("MUL", funcArgs);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (_lastLexem.Value == "/")
                    {
                        if (!GetNextLexem())
                        {
                            return null;
                        }
                        IFunject xRight = ProcessPower();

                        if (xRight != null)
                        {
                            List<IFunject> funcArgs = new List<IFunject>();
                            funcArgs.Add(xLeft);
                            funcArgs.Add(xRight);
                            xLeft = Funject.byName("DIV", funcArgs);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                return xLeft;
            }
            else
            {
                return null;
            }
        }

        private IFunject ProcessPower()
        {
            IFunject xLeft = ProcessUnary();
            if (xLeft != null)
            {
                while (true)
                {
                    if (_lastLexem.Value == "^")
                    {
                        if (!GetNextLexem())
                        {
                            return null;
                        }
                        // Recursing into ProcessPower for the right side makes ^
                        // right-associative: 2^3^2 builds POW(2, POW(3, 2)), and the loop then
                        // finds no further ^.
                        IFunject xRight = ProcessPower();
                        if (xRight != null)
                        {
                            List<IFunject> funcArgs = new List<IFunject>();
                            funcArgs.Add(xLeft);
                            funcArgs.Add(xRight);
                            xLeft = Funject.byName("POW", funcArgs);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                return xLeft;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Leading plus signs are dropped. A minus takes one power term and wraps it in NEG. So
        /// -x^2 becomes NEG(POW(x, 2)), while -2*3 becomes MUL(NEG(2), 3).
        /// </summary>
        private IFunject ProcessUnary()
        {
            if (_lastLexem.Value == "+")
            {
                if (!GetNextLexem())
                {
                    return null;
                }
                else
                {
                    return ProcessUnary();
                }
            }
            else if (_lastLexem.Value == "-")
            {
                if (!GetNextLexem())
                {
                    return null;
                }
                else
                {
                    IFunject x = ProcessPower();
                    if (x != null)
                    {
                        List<IFunject> funcArgs = new List<IFunject>();
                        funcArgs.Add(x);

                        return Funject.byName("NEG", funcArgs);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else
            {
                return ProcessPrimary();
            }
        }

        private IFunject ProcessPrimary()
        {
            string funcExpr;
            List<IFunject> argsArray = new List<IFunject>();
            
            if (_lastLexem.Value == "(")
            {
                if (!GetNextLexem())
                {
                    return null;
                }
                else
                {
                    IFunject x = ProcessAddition();
                    if (_lastLexem.Value == ")")
                    {
                        // The read after ')' may reach the end of input. That is allowed, because
                        // it sets the lookahead to UNDEFINED.
                        GetNextLexem();
                        return x;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (_lastLexem.Type == Lexem.Type_NUMBER)
            {
                // Invariant culture makes '.' the decimal separator whatever the system locale.
                IFunject x = new FNumber(double.Parse(_lastLexem.Value, CultureInfo.InvariantCulture));
                GetNextLexem();
                return x;
            }
            else if (_lastLexem.Type == Lexem.Type_FUNCTOR)
            {
                funcExpr = _lastLexem.Value;

                // A function name must be followed directly by '('. A name with anything else
                // after it gives null.
                if (GetNextLexem() && _lastLexem.Value == "(")
                {
                    if (!GetNextLexem())
                    {
                        return null;
                    }
                    else
                    {
                        // For "f()", ProcessArgs adds nothing and returns true, so Funject.byName
                        // receives an empty argument list.
                        if (ProcessArgs(argsArray))
                        {
                            if (_lastLexem.Value == ")")
                            {
                                GetNextLexem();
                                return Funject.byName(funcExpr, argsArray);
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            else if (_lastLexem.Type == Lexem.Type_CONSTANT)
            {
                IFunject x = new FConstant(_lastLexem.Value);
                GetNextLexem();
                return x;
            }
            else if (_lastLexem.Type == Lexem.Type_VARIABLE)
            {
                IFunject v = new FVariable(_lastLexem.Value);
                GetNextLexem();
                return v;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads comma-separated expressions into argsArray until one fails to parse or no comma
        /// follows. It returns false only when input ends right after a comma. A trailing comma
        /// before ')', as in f(a,), ends the loop with one argument.
        /// </summary>
        private bool ProcessArgs(List<IFunject> argsArray)
        {
            IFunject argX;

            while ((argX = ProcessAddition()) != null)
            {
                argsArray.Add(argX);
                if (_lastLexem.Value == ",")
                {
                    if (!GetNextLexem())
                    {
                        return false;
                    }
                }
                else
                {
                    break;
                }
            }

            return true;
        }
    }
}
