/*
 * Keeps expression text with its parsed tree; the text is parsed on construction and on each
 * Source change, and ExpressionParseException is thrown when the parser returns null.
 */
using System;

namespace MathCurve.Core.Expressions
{
  public class Expression
  {
    private String _expression;
    private Funjects.IFunject _expressionFunject;

    public Expression(String expression)
    {
      _expression = expression;
      // Empty text skips parsing and leaves Funject null, whereas the Source setter parses even
      // empty text.
      if (expression != "")
        Parse();
    }

    private void Parse()
    {
      _expressionFunject = new Parser.Parser().Parse(_expression);
      if (_expressionFunject == null)
        throw new ExpressionParseException();
    }
    
    public String Source
    {
      get { return _expression; }
      set { _expression = value; Parse(); }
    }

    public Funjects.IFunject Funject
    {
      get { return _expressionFunject; }
    }
  }
}
