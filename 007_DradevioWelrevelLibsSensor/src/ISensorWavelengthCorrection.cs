/*
 * Declares a wavelength-correction check, an int result for diagnosis traceability, and a lookup
 * that returns a WAAHistory for a given number.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface ISensorWavelengthCorrection
    {
        bool IsEnabledWavelengthCorrection();

        int GetTraceabilityForDiagnosis();

        WAAHistory GetTraceabilityForDiagnosisProp(int num);
    }
}
