/*
 * Represents a named numeric constant as a number node. Names are upper-cased, so matching ignores
 * case. isConstant accepts the same sixteen names that the constructor maps to values, and the
 * parser uses it to tell constants from variables. The constructor starts the base value at NaN
 * and overwrites it from the matching static field, so an unknown name leaves the node at NaN. The
 * value is copied at construction and the static fields are public and writable, so changing a
 * field affects only constants built or cloned afterwards.
 */
namespace MathCurve.Core.Expressions.Funjects
{
    public class FConstant : FNumber
    {
        /// <summary>
        /// Upper-cases before comparing, so "pi" and "Pi" also match. This list must match the
        /// constructor's list, or a name could parse as a constant and still get NaN.
        /// </summary>
        public static bool isConstant(string name)
        {
            string constName = name.ToUpper();
            return constName == "PI" || constName == "PI_1" || constName == "E" || 
                constName == "LN10" || constName == "LN2" || constName == "LOG10_E" || 
                constName == "LOG10_2" || constName == "LOG2_E" || constName == "SQRT2" || 
                constName == "SQRT1_2" || constName == "SQRT3" || constName == "SQRT1_3" || 
                constName == "SQRT5" || constName == "SQRTPI" || constName == "PHI" || 
                constName == "PHI_1";
        }

        public static double PI = 3.141592653589793;
        public static double PI_1 = 0.3183098861837907;
        public static double E = 2.718281828459045;
        public static double LN10 = 2.302585092994046;
        public static double LN2 = 0.6931471805599453;
        public static double LOG10_E = 0.4342944819032518;
        public static double LOG10_2 = 0.3010299956639812;
        public static double LOG2_E = 1.4426950408889634;
        public static double SQRT2 = 1.4142135623730951;
        public static double SQRT1_2 = 0.7071067811865476;
        public static double SQRT3 = 1.7320508075688772;
        public static double SQRT1_3 = 0.5773502691896257;
        public static double SQRT5 = 2.23606797749979;
        public static double SQRTPI = 1.772453850905516;
        public static double PHI = 1.618033988749895;
        public static double PHI_1 = 0.6180339887498949;

        private string _constName;
        public string Name { get { return _constName; } }

        public FConstant(string name)
            : base(double.NaN)
        {
            Type = "const";
            // The name is stored upper-cased, and that is the form Name and ToString return.
            _constName = name.ToUpper();

            if (_constName == "PI") 
                _value = PI;
            else if (_constName == "PI_1") 
                _value = PI_1;
            else if (_constName == "E") 
                _value = E;
            else if (_constName == "LN10") 
                _value = LN10;
            else if (_constName == "LN2") 
                _value = LN2;
            else if (_constName == "LOG10_E") 
                _value = LOG10_E;
            else if (_constName == "LOG10_2") 
                _value = LOG10_2;
            else if (_constName == "LOG2_E") 
                _value = LOG2_E;
            else if (_constName == "SQRT2") 
                _value = SQRT2;
            else if (_constName == "SQRT1_2") 
                _value = SQRT1_2;
            else if (_constName == "SQRT1_3") 
                _value = SQRT1_3;
            else if (_constName == "SQRT3") 
                _value = SQRT3;
            else if (_constName == "SQRT5") 
                _value = SQRT5;
            else if (_constName == "SQRTPI") 
                _value = SQRTPI;
            else if (_constName == "PHI") 
                _value = PHI;
            else if (_constName == "PHI_1") 
                _value = PHI_1;            
        }

        /// <summary>
        /// The clone is rebuilt from the name, so it reads the static field's current value rather
        /// than copying _value.
        /// </summary>
        public override IFunject Clone()
        {
            return new FConstant(_constName);
        }

        /// <summary>
        /// Example: "pi" prints as PI in natural form and as const(PI) otherwise.
        /// </summary>
        public override string ToString(bool natural)
        {
            if (natural)
                return Name;
            else
                return Type + "(" + Name + ")";
        }
    }
}
