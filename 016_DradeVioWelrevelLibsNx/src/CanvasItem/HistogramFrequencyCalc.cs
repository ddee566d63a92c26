/*
 * Counts how many values fall into each of divCount equal-width classes that start at min. The
 * full constructor stores its inputs and calls SetFrequency immediately, so ClassValue and Freq
 * are filled on construction. The parameterless constructor leaves both arrays null.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    using DradeVio.Welrevel.Libs.Core;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// q`[}Čoóbv½nbv
    /// </summary>
    public class HistogramFrequencyCalc
    {
        private double _minValue = 0;
        private double _maxValue = 0;
        private IList<double> _dataList;
        private int _divCount = 0;
        private double _histInterval = 0;

        /// <summary>
        /// Üģ
        /// </summary>
        public double[] ClassValue { private set; get; }
        /// <summary>
        /// oó
        /// </summary>
        public int[] Freq { private set; get; }
        /// <summary>
        /// üŽ
        /// </summary>
        public HistogramFrequencyCalc() { }

        /// <summary>
        /// üŽ
        /// </summary>
        public HistogramFrequencyCalc(double min, double max, IList<double> dataList, int divCount, double histInterval)
        {
            _minValue = min;
            _maxValue = max;
            _dataList = dataList;
            _divCount = divCount;
            _histInterval = histInterval;
            SetFrequency();
        }
        /// <summary>
        /// oó
        /// </summary>
        private void SetFrequency()
        {
            // Both arrays get divCount + 1 entries. ClassValue holds the boundaries min + i *
            // interval, rounded to four decimals, while the counting loop below only increments
            // the first divCount entries of Freq.
            ClassValue = new double[_divCount + 1];
            Freq = new int[_divCount + 1];
            for (int iCount = 0; iCount < (_divCount + 1); iCount++)
            {
                ClassValue[iCount] = Math.Round((_minValue + (iCount * _histInterval)), 4);
            }

            for (int dataCount = 0; dataCount < _dataList.Count; dataCount++)
            {
                for (int iCount = 0; iCount < _divCount; iCount++)
                {
                    // Each value, rounded to four decimals, goes to the first class with lower <=
                    // v < upper. A value equal to the rounded max is also taken by the first class
                    // whose upper bound is at least v. So with min 0, interval 1, divCount 3 and
                    // max 3, the value 3 lands in class 2, and a value of 4 is counted nowhere.
                    if ((ClassValue[iCount] <= Math.Round(_dataList[dataCount], 4, MidpointRounding.AwayFromZero))
                        && (Math.Round(_dataList[dataCount], 4, MidpointRounding.AwayFromZero) < ClassValue[iCount + 1]))
                    {
                        Freq[iCount]++;
                        break;
                    }
                    else if (Math.Round(_dataList[dataCount], 4, MidpointRounding.AwayFromZero) <= ClassValue[iCount + 1]
                        && Math.Round(_dataList[dataCount], 4, MidpointRounding.AwayFromZero) == Math.Round(_maxValue, 4, MidpointRounding.AwayFromZero))
                    {
                        Freq[iCount]++;
                        break;
                    }
                }
            }
        }
    }
}
