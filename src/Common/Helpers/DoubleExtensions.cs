namespace Welronia.Apps.Common.Helpers
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// Number of decimals of the value as written: 3.25 gives 2, 4 gives 0. The conversion to
        /// decimal keeps 15 significant digits, so binary tails such as 0.1 + 0.2 do not count.
        /// </summary>
        public static int DecimalsCount(this double value)
        {
            var number = (decimal)value;
            var count = 0;
            while (number != decimal.Truncate(number))
            {
                number *= 10;
                count++;
            }
            return count;
        }
    }
}
