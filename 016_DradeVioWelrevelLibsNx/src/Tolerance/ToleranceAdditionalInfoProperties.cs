/*
 * Holds an immutable set of numeric limits and an input format string for a tolerance value. The
 * five-argument constructor stores separate upper and lower bounds for the upper limit and for the
 * lower limit. It takes LimitUpper from the upper limit's upper bound and LimitLower from the
 * lower limit's lower bound.
 */
namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    public class ToleranceAdditionalInfoProperties
    {
        private readonly double _limitUpper;
        private readonly double _limitLower;
        private readonly double _upperLimitUpper;
        private readonly double _upperLimitLower;
        private readonly double _lowerLimitUpper;
        private readonly double _lowerLimitLower;
        private readonly string _inputFormat;

        /// <summary>
        /// Takes the lower bound first and uses the same range for both limits, so (0.5, 2.0, "F2")
        /// gives every ...Upper value 2.0 and every ...Lower value 0.5.
        /// </summary>
        public ToleranceAdditionalInfoProperties(double limitLower, double limitUpper, string inputFormat)
                    : this(limitUpper, limitLower, limitUpper, limitLower, inputFormat)
        {
        }

        public ToleranceAdditionalInfoProperties(
            double upperLimitUpper,
            double upperLimitLower,
            double lowerLimitUpper,
            double lowerLimitLower,
            string inputFormat)
        {
            _upperLimitUpper = upperLimitUpper;
            _upperLimitLower = upperLimitLower;
            _lowerLimitUpper = lowerLimitUpper;
            _lowerLimitLower = lowerLimitLower;
            _limitUpper = upperLimitUpper;
            _limitLower = lowerLimitLower;
            _inputFormat = inputFormat;
        }

        public double LimitUpper => _limitUpper;

        public double LimitLower => _limitLower;
        public double UpperLimitUpper => _upperLimitUpper;

        public double UpperLimitLower => _upperLimitLower;

        public double LowerLimitUpper => _lowerLimitUpper;

        public double LowerLimitLower => _lowerLimitLower;

        public string InputFormat => _inputFormat;
    }
}
