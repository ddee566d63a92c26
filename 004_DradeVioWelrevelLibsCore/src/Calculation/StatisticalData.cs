namespace DradeVio.Welrevel.Libs.Core.Calculation
{
    /// <summary>
    /// Statistics of one set of values. A negative count or rate means it is not available
    /// (the values carried no judgements).
    /// </summary>
    public class StatisticalData
    {
        public StatisticalData(double average, double standardDeviation, double min, double max, int passNumber, double passRate, int failNumber, double failRate)
        {
            Average = average;
            StandardDeviation = standardDeviation;
            Min = min;
            Max = max;
            PassNumber = passNumber;
            PassRate = passRate;
            FailNumber = failNumber;
            FailRate = failRate;
        }

        /// <summary>平均</summary>
        public double Average { get; }

        /// <summary>標準偏差 (sample, n - 1; NaN for a single value)</summary>
        public double StandardDeviation { get; }

        /// <summary>最小値</summary>
        public double Min { get; }

        /// <summary>最大値</summary>
        public double Max { get; }

        /// <summary>合格数</summary>
        public int PassNumber { get; }

        /// <summary>合格率 (%)</summary>
        public double PassRate { get; }

        /// <summary>不合格数</summary>
        public int FailNumber { get; }

        /// <summary>不合格率 (%)</summary>
        public double FailRate { get; }
    }
}
