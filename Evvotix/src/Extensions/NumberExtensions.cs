namespace Evvotix.Extensions
{
    /// <summary>
    /// Comparisons the prize rules read as words.
    /// </summary>
    public static class NumberExtensions
    {
        public static bool IsGreaterThan(this double value, double limit)
        {
            return value > limit;
        }

        /// <summary>
        /// Both ends count as within.
        /// </summary>
        public static bool IsWithin(this double value, double from, double to)
        {
            return value >= from && value <= to;
        }
    }
}
