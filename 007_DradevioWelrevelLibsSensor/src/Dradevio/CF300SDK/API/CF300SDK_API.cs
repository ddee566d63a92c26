/*
 * Routes each CF300 call to one of two classes that expose the same calls: CF300SDK_API_x86 when
 * the process is 32-bit, CF300SDK_API_x64 when it is 64-bit. The int result comes back unchanged.
 * Every method is static and keeps no state, and ref arguments pass straight through, so the
 * chosen class reads and writes the caller's own variables. Connect writes a uint through
 * outInstrumentNo, and every method except GetSDKVersion takes a uint instrument number first.
 * Process bitness cannot change while the process runs, so all calls from one process reach the
 * same class.
 */
using System.Security;


namespace DradeVio.CF300SDK.API
{
  /// <summary>
  /// Each method names its target class directly in both branches. Adding a call means adding it to
  /// CF300SDK_API_x86 and CF300SDK_API_x64 and writing a matching two-way branch here.
  /// </summary>
  public class CF300SDK_API
  {
    /// <summary>
    /// Takes no instrument number, so nothing here requires Connect to have run first; the version
    /// is written into the caller's CF300_Version through ref.
    /// </summary>
    public static int CF300_GetSDKVersion(ref CF300_Version outVersion)
    {
      // Is64BitProcess is read again on every call; false means a 32-bit process, which selects
      // the x86 class.
      if (!System.Environment.Is64BitProcess) // for 32bit
      {
        return CF300SDK_API_x86.CF300_GetSDKVersion(ref outVersion);
      }
      else // for 64bit
      {
        return CF300SDK_API_x64.CF300_GetSDKVersion(ref outVersion);
      }
    }

    /// <summary>
    /// inPortInfo is passed by ref like the outputs, so the callee gets the caller's variable
    /// itself rather than a copy. outInstrumentNo receives the number that the later calls take as
    /// inInstrumentNo.
    /// </summary>
    public static int CF300_Connect(ref CF300_PortInformation inPortInfo, ref uint outInstrumentNo)
    {
      if (!System.Environment.Is64BitProcess) // for 32bit
      {
        return CF300SDK_API_x86.CF300_Connect(ref inPortInfo, ref outInstrumentNo);
      }
      else // for 64bit
      {
        return CF300SDK_API_x64.CF300_Connect(ref inPortInfo, ref outInstrumentNo);
      }
    }

    /// <summary>
    /// Only the instrument number crosses by value; no result check is done here, so the caller
    /// must inspect the returned int.
    /// </summary>
    public static int CF300_Disconnect(uint inInstrumentNo)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_Disconnect(inInstrumentNo);
      }
      else
      {
        return CF300SDK_API_x64.CF300_Disconnect(inInstrumentNo);
      }
    }

    /// <summary>
    /// outInfo is filled in place through ref; if the callee writes nothing, the caller's struct
    /// keeps whatever it held before the call.
    /// </summary>
    public static int CF300_GetInstrumentInformation(uint inInstrumentNo, ref CF300_Information outInfo)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetInstrumentInformation(inInstrumentNo, ref outInfo);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetInstrumentInformation(inInstrumentNo, ref outInfo);
      }
    }

    /// <summary>
    /// Set and Get share CF300_MeasurementCondition. A struct read with GetMeasurementCondition can
    /// be edited and passed back here.
    /// </summary>
    public static int CF300_SetMeasurementCondition(uint inInstrumentNo, ref CF300_MeasurementCondition inParam)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_SetMeasurementCondition(inInstrumentNo, ref inParam);
      }
      else
      {
        return CF300SDK_API_x64.CF300_SetMeasurementCondition(inInstrumentNo, ref inParam);
      }
    }

    /// <summary>
    /// Fills the caller's CF300_MeasurementCondition through ref; the same struct type is accepted
    /// by SetMeasurementCondition.
    /// </summary>
    public static int CF300_GetMeasurementCondition(uint inInstrumentNo, ref CF300_MeasurementCondition outParam)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetMeasurementCondition(inInstrumentNo, ref outParam);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetMeasurementCondition(inInstrumentNo, ref outParam);
      }
    }

    /// <summary>
    /// Writes the motor state into the caller's CF300_MotorStatus; the instrument number selects
    /// which connected unit is asked.
    /// </summary>
    public static int CF300_GetMotorStatus(uint inInstrumentNo, ref CF300_MotorStatus outMotorStatus)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetMotorStatus(inInstrumentNo, ref outMotorStatus);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetMotorStatus(inInstrumentNo, ref outMotorStatus);
      }
    }

    /// <summary>
    /// Same Set/Get pairing as the measurement condition, using CF300_CalcColorCondition in both
    /// directions.
    /// </summary>
    public static int CF300_SetCalcColorCondition(uint inInstrumentNo, ref CF300_CalcColorCondition inCondition)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_SetCalcColorCondition(inInstrumentNo, ref inCondition);
      }
      else
      {
        return CF300SDK_API_x64.CF300_SetCalcColorCondition(inInstrumentNo, ref inCondition);
      }
    }

    public static int CF300_GetCalcColorCondition(uint inInstrumentNo, ref CF300_CalcColorCondition outCondition)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetCalcColorCondition(inInstrumentNo, ref outCondition);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetCalcColorCondition(inInstrumentNo, ref outCondition);
      }
    }

    /// <summary>
    /// The status is returned through a CF300SdkCalibrationStatus ref argument, separate from the
    /// int result of the call itself.
    /// </summary>
    public static int CF300_GetCalibrationStatus(uint inInstrumentNo, ref CF300SdkCalibrationStatus outCalibrationStatus)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetCalibrationStatus(inInstrumentNo, ref outCalibrationStatus);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetCalibrationStatus(inInstrumentNo, ref outCalibrationStatus);
      }
    }

    /// <summary>
    /// Zero and white calibration take only the instrument number, so the returned int is their
    /// only feedback here.
    /// </summary>
    public static int CF300_PerformZeroCalibration(uint inInstrumentNo)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_PerformZeroCalibration(inInstrumentNo);
      }
      else
      {
        return CF300SDK_API_x64.CF300_PerformZeroCalibration(inInstrumentNo);
      }
    }

    public static int CF300_PerformWhiteCalibration(uint inInstrumentNo)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_PerformWhiteCalibration(inInstrumentNo);
      }
      else
      {
        return CF300SDK_API_x64.CF300_PerformWhiteCalibration(inInstrumentNo);
      }
    }

    /// <summary>
    /// The LED switch value goes by value, unlike the struct arguments elsewhere, which go by ref.
    /// </summary>
    public static int CF300_SetPointerLED(uint inInstrumentNo, CF300SdkLedSwitch inSwitch)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_SetPointerLED(inInstrumentNo, inSwitch);
      }
      else
      {
        return CF300SDK_API_x64.CF300_SetPointerLED(inInstrumentNo, inSwitch);
      }
    }

    public static int CF300_TurnOnLED(uint inInstrumentNo, CF300SdkLedSwitch inSwitch)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_TurnOnLED(inInstrumentNo, inSwitch);
      }
      else
      {
        return CF300SDK_API_x64.CF300_TurnOnLED(inInstrumentNo, inSwitch);
      }
    }

    /// <summary>
    /// Passes no output; progress is read afterwards through GetMeasurementStatus.
    /// </summary>
    public static int CF300_StartMeasurement(uint inInstrumentNo)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_StartMeasurement(inInstrumentNo);
      }
      else
      {
        return CF300SDK_API_x64.CF300_StartMeasurement(inInstrumentNo);
      }
    }

    public static int CF300_GetMeasurementStatus(uint inInstrumentNo, ref CF300SdkMeasurementStatus outStatus)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetMeasurementStatus(inInstrumentNo, ref outStatus);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetMeasurementStatus(inInstrumentNo, ref outStatus);
      }
    }

    /// <summary>
    /// Besides the spectrum, a float temperature is written to the caller's variable; GetColor has
    /// the same shape with CF300_Color.
    /// </summary>
    public static int CF300_GetSpectrum(uint inInstrumentNo, ref CF300_Spectrum outSpectrum, ref float outTemperature)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetSpectrum(inInstrumentNo, ref outSpectrum, ref outTemperature);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetSpectrum(inInstrumentNo, ref outSpectrum, ref outTemperature);
      }
    }

    public static int CF300_GetColor(uint inInstrumentNo, ref CF300_Color outColor, ref float outTemperature)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetColor(inInstrumentNo, ref outColor, ref outTemperature);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetColor(inInstrumentNo, ref outColor, ref outTemperature);
      }
    }

    /// <summary>
    /// The CF300SdkCombination argument goes by value to both Set and Get, and the calibration data
    /// struct goes by ref.
    /// </summary>
    public static int CF300_SetWhiteCalibrationData(uint inInstrumentNo, CF300SdkCombination inCombination, ref CF300_WhiteCalibrationData inCalibrationData)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_SetWhiteCalibrationData(inInstrumentNo, inCombination, ref inCalibrationData);
      }
      else
      {
        return CF300SDK_API_x64.CF300_SetWhiteCalibrationData(inInstrumentNo, inCombination, ref inCalibrationData);
      }
    }

    public static int CF300_GetWhiteCalibrationData(uint inInstrumentNo, CF300SdkCombination inCombination, ref CF300_WhiteCalibrationData outCalibrationData)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetWhiteCalibrationData(inInstrumentNo, inCombination, ref outCalibrationData);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetWhiteCalibrationData(inInstrumentNo, inCombination, ref outCalibrationData);
      }
    }

    /// <summary>
    /// Metrics are written into the caller's CF300_MetricsData through ref.
    /// </summary>
    public static int CF300_GetMetricsData(uint inInstrumentNo, ref CF300_MetricsData outMetrics)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetMetricsData(inInstrumentNo, ref outMetrics);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetMetricsData(inInstrumentNo, ref outMetrics);
      }
    }

    public static int CF300_GetDiagnosisData(uint inInstrumentNo, ref CF300_DiagnosisData outDiagnosis)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_GetDiagnosisData(inInstrumentNo, ref outDiagnosis);
      }
      else
      {
        return CF300SDK_API_x64.CF300_GetDiagnosisData(inInstrumentNo, ref outDiagnosis);
      }
    }

    /// <summary>
    /// Passes the caller's CF300_DiagnosisData by ref under the name outDiagnosis, with the same
    /// type that GetDiagnosisData fills.
    /// </summary>
    public static int CF300_SetDiagnosisData(uint inInstrumentNo, ref CF300_DiagnosisData outDiagnosis)
    {
      if (!System.Environment.Is64BitProcess)
      {
        return CF300SDK_API_x86.CF300_SetDiagnosisData(inInstrumentNo, ref outDiagnosis);
      }
      else
      {
        return CF300SDK_API_x64.CF300_SetDiagnosisData(inInstrumentNo, ref outDiagnosis);
      }
    }
  }
}
