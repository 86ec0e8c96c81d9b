// Stand-in for the one member of Infer.NET's MicrosoftResearch.Infer.Maths.MMath that this
// program calls. Infer.NET is not served by any package registry here; this replacement hands
// the work on to MathNet.Numerics.
using System;

namespace MicrosoftResearch.Infer.Maths
{
    /// <summary>
    /// Special functions.
    /// </summary>
    public static class MMath
    {
        /// <summary>
        /// Inverse of the complementary error function.
        /// </summary>
        /// <param name="y">A value in [0, 2].</param>
        /// <returns>x such that erfc(x) = y.</returns>
        /// <exception cref="ArgumentOutOfRangeException">y lies outside [0, 2].</exception>
        public static double ErfcInv(double y)
        {
            if (!(y >= 0 && y <= 2))
                throw new ArgumentOutOfRangeException("y", y, "The argument must lie between 0 and 2.");
            return MathNet.Numerics.SpecialFunctions.ErfcInv(y);
        }
    }
}
