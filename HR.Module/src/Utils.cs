/*
 * Truncates a decimal toward zero at a given number of places, so -1.79 to one place gives -1.7.
 */
using System;

namespace HR.Module
{
    public static class Utils
    {
        // Cuts, does not round: SubDecimal(1.79m, 1) is 1.7.
        public static decimal SubDecimal(decimal value, int digits)
        {
            decimal f = (decimal)Math.Pow(10, digits);
            return Math.Truncate(value * f) / f;
        }
    }
}
