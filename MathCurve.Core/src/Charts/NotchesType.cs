/*
 * Two notch modes, stored in a byte-backed enum.
 */
namespace MathCurve.Core.Charts
{
    public enum NotchesType : byte
    {
        FixedCount,
        FixedSize,
    }
}
