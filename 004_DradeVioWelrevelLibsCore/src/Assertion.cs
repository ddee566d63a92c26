using System;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Argument checks used by constructors; each throws when its condition does not hold.
    /// </summary>
    internal static class Assertion
    {
        /// <summary>
        /// Throws ArgumentNullException when value is null.
        /// </summary>
        public static void NotNull(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless value is greater than 0.
        /// </summary>
        public static void Positive(int value)
        {
            if (value <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless min &lt;= value &lt;= max.
        /// </summary>
        public static void InRangeInclusive<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0 || value.CompareTo(max) > 0)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
