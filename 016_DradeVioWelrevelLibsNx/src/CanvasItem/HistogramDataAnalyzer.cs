/*
 * Computes summary statistics over one list of doubles and evaluates the normal density. Each
 * statistic is rounded to four decimals with midpoints away from zero, and a null or empty list
 * gives 0. GetStandardDeviation calls GetAverage, so it measures deviations from the already
 * rounded mean.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    using DradeVio.Welrevel.Libs.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    public class HistogramDataAnalyzer
    {
        IList<double> _dataList = null;

        public HistogramDataAnalyzer(IList<double> dataList)
        {
            _dataList = dataList;
        }

        /// <summary>
        /// čz®x
        /// </summary>
        public static double GetNormDistValue(double x, double ave, double stdDiv)
        {
            // Normal probability density at x for mean ave and deviation stdDiv; for example, x
            // equal to ave with stdDiv 1 gives about 0.3989.
            double y = 1 / (Math.Sqrt(2 * Math.PI) * stdDiv) * Math.Exp(-(Math.Pow(x - ave, 2)) / (2 * Math.Pow(stdDiv, 2)));
            return y;
        }
        /// <summary>
        /// ÅåŹlĢęl
        /// </summary>
        public double GetMaxValue()
        {
            double maxValue = 0;
            if (_dataList != null && _dataList.Count != 0)
            {
                maxValue = _dataList.Max();
            }
            return Math.Round(maxValue, 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Åß¬ųlĢęl
        /// </summary>
        public double GetMinValue()
        {
            double minValue = 0;
            if (_dataList != null && _dataList.Count != 0)
            {
                minValue = _dataList.Min();
            }

            return Math.Round(minValue, 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// ½ĻlĢęl
        /// </summary>
        public double GetAverage()
        {
            double ave = 0;
            if (_dataList != null && _dataList.Count != 0)
            {
                ave = _dataList.Average();
            }

            return Math.Round(ave, 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// W½Ī·
        /// </summary>
        public double GetStandardDeviation()
        {
            double stdDeviation = 0;
            if (_dataList != null && _dataList.Count != 0)
            {
                double ave = GetAverage();
                double total = 0;
                for (int iCount = 0; iCount < _dataList.Count; iCount++)
                {
                    total += ((_dataList[iCount] - ave) * (_dataList[iCount] - ave));
                }
                // The sum of squared deviations is divided by the count, not the count minus one,
                // which gives the population deviation; values 1 and 3 give mean 2, total 2 and
                // sqrt(2 / 2) = 1.
                stdDeviation = Math.Sqrt(total / _dataList.Count);
            }

            return Math.Round(stdDeviation, 4, MidpointRounding.AwayFromZero);
        }
    }
}
