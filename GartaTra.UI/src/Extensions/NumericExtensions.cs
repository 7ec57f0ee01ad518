/*
 * Clamps a comparable value into [min, max]; the max test runs first, so Clamp(5, 1, 3) gives 3
 * and Clamp(0, 1, 3) gives 1.
 */
using System;
using System.Collections.Generic;

namespace GartaTra.UI.Extensions
{
    public static class NumericExtensions
    {
        public static T Clamp<T>(this T value, T min, T max) where T : struct, IComparable<T>
        {
            if (Comparer<T>.Default.Compare(value, max) > 0)
                return max;

            if (Comparer<T>.Default.Compare(value, min) < 0)
                return min;

            return value;
        }
    }
}
