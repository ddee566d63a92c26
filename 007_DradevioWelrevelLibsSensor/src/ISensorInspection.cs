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
    }
}
