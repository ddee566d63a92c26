/*
 * Holds tolerance data in one of two shapes, chosen by the constructor: an observer/illuminant
 * number with a tolerance list, or a wrapped BankToleranceCollection.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// 観測者・光源の値オブジェクト
    /// </summary>
    public class ToleranceData
    {
        private BankToleranceCollection _tolerances;
        /// <summary>
        /// Tolerances stays null here, and the list starts empty rather than null.
        /// </summary>
        public ToleranceData(int observerAndIlluminantNumber)
        {
            ObserverAndIlluminantNumber = observerAndIlluminantNumber;
            Tolerance = new List<ITolerance>();
        }

        /// <summary>
        /// Sets only the collection, so ObserverAndIlluminantNumber stays 0 and Tolerance stays
        /// null.
        /// </summary>
        public ToleranceData(BankToleranceCollection tolerances)
        {
            _tolerances = tolerances;
        }

        public int ObserverAndIlluminantNumber { get; private set; }

        public List<ITolerance> Tolerance { get; private set; }

        public BankToleranceCollection Tolerances
        {
            get
            {
                return _tolerances;
            }
        }
    }
}
