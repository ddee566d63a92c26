using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Inspection;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Diagnosis data and lamp intensity check.
    /// </summary>
    public interface ISensorInspection
    {
        void SetDiagnosisInfo(IInspectionResultInfo info);

        void SetDiagnosisDate(System.DateTime dateTime);

        /// <summary>
        /// Returns lamp intensity values for color measurement.
        /// </summary>
        IEnumerable<float> CheckLampIntensityForColor();

        /// <summary>
        /// Inspections whose tolerances the sensor adds to a target's tolerances.
        /// </summary>
        [System.Flags]
        public enum SensorInspectionParam
        {
            None = 0,
            HasCvd = 1,
            HasTE = 2,
            HasBronzeTE = 4
        }
    }
}
