/*
 * Declares the managed entry points into a native DLL for instrument service, diagnosis,
 * capability queries, traceability, UV adjustment, wireless, Bluetooth, camera and offline-map
 * functions. Every member is a static extern method bound by DllImport to the same DLL, with an
 * EntryPoint string identical to its C# name, and every one returns an int status. Callers pass an
 * instrument number, plain values or struct references. Results come back through that int and
 * through ref parameters, double arrays or raw IntPtr buffers. No state is kept on the managed
 * side, so any required order of calls or remembered position lives inside the native library.
 */
namespace Dradevio.CMMISDK.API
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Has no fields and no bodies, only extern declarations. It is internal, so only code in this
    /// assembly can reach these functions directly. The DLL is not loaded when the class is
    /// touched. The runtime loads it on the first call and then resolves that call's EntryPoint, so
    /// a missing DLL surfaces as DllNotFoundException and a missing export as
    /// EntryPointNotFoundException at the call that first needs it.
    /// </summary>
    internal class CMMISDK_JIG_API_x86
    {
        /// <summary>
        /// inMemo goes across as a pointer to the caller's struct, so the managed layout of
        /// CMMISDK_SupportMemo must match the native definition exactly. If it does not, the DLL
        /// reads fields at the wrong offsets without any error. inNum is a second selector passed
        /// through unchanged next to the instrument number.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSupportMemo")]
        public static extern int CMMISDK_SetSupportMemo(int inInstrumentNo, int inNum, ref CMMISDK_SupportMemo inMemo);
        /// <summary>
        /// Because the parameter is ref rather than out, C# demands that outMemo be definitely
        /// assigned before the call. A default-constructed struct satisfies that, and the native
        /// side overwrites it through the pointer it receives.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSupportMemo")]
        public static extern int CMMISDK_GetSupportMemo(int inInstrumentNo, int inNum, ref CMMISDK_SupportMemo outMemo);
        /// <summary>
        /// The same CMMISDK_DateTime type serves both the setter and the getter below, so a layout
        /// change to that struct affects both directions and every other date call in this class.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetDiagnosisDate")]
        public static extern int CMMISDK_SetDiagnosisDate(int inInstrumentNo, ref CMMISDK_DateTime inDate);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetDiagnosisDate")]
        public static extern int CMMISDK_GetDiagnosisDate(int inInstrumentNo, ref CMMISDK_DateTime outDate);
        /// <summary>
        /// inId and inInfo travel as plain 32-bit values. The declaration does no range checking,
        /// so an id the firmware does not know is only reported through the returned int.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetDiagnosisInfo")]
        public static extern int CMMISDK_SetDiagnosisInfo(int inInstrumentNo, int inId, int inInfo);
        /// <summary>
        /// The value read back lands in outInfo. Its prior contents do not matter to this
        /// declaration, but the C# compiler still requires it to be initialised.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetDiagnosisInfo")]
        public static extern int CMMISDK_GetDiagnosisInfo(int inInstrumentNo, int inId, ref int outInfo);
        /// <summary>
        /// The three counters are unsigned 32-bit values. Reading them into int would wrap anything
        /// above int.MaxValue; for example 3,000,000,000 stored as uint becomes -1,294,967,296 when
        /// cast to int. Keep them as uint, or widen them to long.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetFlashCount")]
        public static extern int CMMISDK_GetFlashCount(int inInstrumentNo, ref uint outCount1, ref uint outCount2, ref uint outCount3);
        /// <summary>
        /// Returns three integer ratios. The overloads below report the same kind of result as
        /// float, so callers must pick the variant whose element type matches what they expect,
        /// because the native export decides the representation.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CheckLampIntensity")]
        public static extern int CMMISDK_CheckLampIntensity(int inInstrumentNo, ref int outRatio1, ref int outRatio2, ref int outRatio3);
        /// <summary>
        /// Uses float refs, which marshal as 4-byte IEEE singles. Declaring them as double here
        /// would make the native side write 4 bytes into an 8-byte slot and give garbage.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CheckLampIntensityForColor")]
        public static extern int CMMISDK_CheckLampIntensityForColor(int inInstrumentNo, ref float outRatio1, ref float outRatio2, ref float outRatio3);
        /// <summary>
        /// A single-ratio variant with one float output instead of three.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CheckLampIntensityForGloss")]
        public static extern int CMMISDK_CheckLampIntensityForGloss(int inInstrumentNo, ref float outRatio);
        /// <summary>
        /// The value is uint, so negative C# ints cannot be passed without an explicit cast. That
        /// cast maps -1 to 4,294,967,295.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetMetrics")]
        public static extern int CMMISDK_SetMetrics(int inInstrumentNo, int inId, uint inValue);
        /// <summary>
        /// Mirrors the setter with a ref uint. inId must name the same metric in both calls for a
        /// write followed by a read to round-trip.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetMetrics")]
        public static extern int CMMISDK_GetMetrics(int inInstrumentNo, int inId, ref uint outValue);
        /// <summary>
        /// The mode is an untyped int. Nothing here ties it to an enum, so the legal values are
        /// whatever the native library accepts.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetOperationMode")]
        public static extern int CMMISDK_SetOperationMode(int inInstrumentNo, int inMode);
        /// <summary>
        /// Sends one key code per call. A sequence of presses needs one call each, in order.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_PressKey")]
        public static extern int CMMISDK_PressKey(int inInstrumentNo, int inKey);
        /// <summary>
        /// outImage is a raw pointer with no length, so the caller must allocate unmanaged memory
        /// of the size the native function writes, for example with Marshal.AllocHGlobal. The
        /// caller keeps ownership and must free it afterwards. A buffer that is too small is not
        /// detected here.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetScreenImage")]
        public static extern int CMMISDK_GetScreenImage(int inInstrumentNo, IntPtr outImage);
        /// <summary>
        /// The enable flag is int rather than bool. The 32-bit value passes through unchanged
        /// instead of going through the default bool-to-BOOL marshaling.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetFunctionEnable")]
        public static extern int CMMISDK_SetFunctionEnable(int inInstrumentNo, int inId, int inEnable);
        /// <summary>
        /// Reads back the per-id enable flag into an int. Callers compare it to whatever non-zero
        /// convention the native side uses, not to a C# bool.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetFunctionEnable")]
        public static extern int CMMISDK_GetFunctionEnable(int inInstrumentNo, int inId, ref int outEnable);
        /// <summary>
        /// Writes a date through a pointer to the caller's CMMISDK_DateTime. The struct must be
        /// filled in completely, because the native side sees every field.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetAnnualCalibrationDate")]
        public static extern int CMMISDK_SetAnnualCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime inDate);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetAnnualCalibrationDate")]
        public static extern int CMMISDK_GetAnnualCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime outDate);
        /// <summary>
        /// The interval is a bare int with no unit in the signature. Setter and getter exchange the
        /// same raw number.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetAnnualCalibrationInterval")]
        public static extern int CMMISDK_SetAnnualCalibrationInterval(int inInstrumentNo, int inInterval);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetAnnualCalibrationInterval")]
        public static extern int CMMISDK_GetAnnualCalibrationInterval(int inInstrumentNo, ref int outInterval);
        /// <summary>
        /// Another int on/off switch, read back by the getter that follows with the same encoding.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetEnableClearUsingCalibrationInterval")]
        public static extern int CMMISDK_SetEnableClearUsingCalibrationInterval(int inInstrumentNo, int inEnable);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEnableClearUsingCalibrationInterval")]
        public static extern int CMMISDK_GetEnableClearUsingCalibrationInterval(int inInstrumentNo, ref int outEnable);
        /// <summary>
        /// The zero, white and user calibration variants below all fill the same
        /// CMMISDK_EnvironmentalData type. They differ only by entry point, so swapping names
        /// compiles cleanly but reads a different calibration's data.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEnvironmentalDataForZeroCal")]
        public static extern int CMMISDK_GetEnvironmentalDataForZeroCal(int inInstrumentNo, ref CMMISDK_EnvironmentalData outData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEnvironmentalDataForWhiteCal")]
        public static extern int CMMISDK_GetEnvironmentalDataForWhiteCal(int inInstrumentNo, ref CMMISDK_EnvironmentalData outData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEnvironmentalDataForUserCal")]
        public static extern int CMMISDK_GetEnvironmentalDataForUserCal(int inInstrumentNo, ref CMMISDK_EnvironmentalData outData);
        /// <summary>
        /// The temperature and humidity warnings each come as four calls: an enable setter and
        /// getter, then a range setter and getter.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWarningForTemperature")]
        public static extern int CMMISDK_SetWarningForTemperature(int inInstrumentNo, int inEnable);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWarningForTemperature")]
        public static extern int CMMISDK_GetWarningForTemperature(int inInstrumentNo, ref int outEnable);
        /// <summary>
        /// The lower and upper bounds are passed as two independent ints. Nothing in this
        /// declaration requires lower to be at most upper; any such check is left to the native
        /// side.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWarningRangeForTemperature")]
        public static extern int CMMISDK_SetWarningRangeForTemperature(int inInstrumentNo, int inLower, int inUpper);
        /// <summary>
        /// Both bounds come back through separate ref ints in one call, so they always reflect the
        /// same native read.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWarningRangeForTemperature")]
        public static extern int CMMISDK_GetWarningRangeForTemperature(int inInstrumentNo, ref int outLower, ref int outUpper);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWarningForHumidity")]
        public static extern int CMMISDK_SetWarningForHumidity(int inInstrumentNo, int inEnable);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWarningForHumidity")]
        public static extern int CMMISDK_GetWarningForHumidity(int inInstrumentNo, ref int outEnable);
        /// <summary>
        /// The humidity range follows the same lower/upper int convention as the temperature range
        /// above.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWarningRangeForHumidity")]
        public static extern int CMMISDK_SetWarningRangeForHumidity(int inInstrumentNo, int inLower, int inUpper);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWarningRangeForHumidity")]
        public static extern int CMMISDK_GetWarningRangeForHumidity(int inInstrumentNo, ref int outLower, ref int outUpper);
        /// <summary>
        /// uvc and scie are passed as plain ints alongside the instrument number, and the result is
        /// written into the caller's CMMISDK_Count through a pointer.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_MeasureCount")]
        public static extern int CMMISDK_MeasureCount(int inInstrumentNo, int uvc, int scie, ref CMMISDK_Count count);
        /// <summary>
        /// Takes only the instrument number and returns status. The getter below is the way to
        /// observe its effect.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ClearErrorLog")]
        public static extern int CMMISDK_ClearErrorLog(int inInstrumentNo);
        /// <summary>
        /// The whole log is returned in one CMMISDK_ErrorLog struct, so any fixed-size arrays
        /// inside it must be declared with matching sizes in the managed struct.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetErrorLog")]
        public static extern int CMMISDK_GetErrorLog(int inInstrumentNo, ref CMMISDK_ErrorLog outLog);
        /// <summary>
        /// The GetCapabilityOf calls from here on share one shape: instrument number in,
        /// CMMISDK_Capability filled by reference. Only the EntryPoint string tells them apart.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfUvAdjustCond")]
        public static extern int CMMISDK_GetCapabilityOfUvAdjustCond(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfMeasArea")]
        public static extern int CMMISDK_GetCapabilityOfMeasArea(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfMeasType")]
        public static extern int CMMISDK_GetCapabilityOfMeasType(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfMeasAngle")]
        public static extern int CMMISDK_GetCapabilityOfMeasAngle(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfTiltDetection")]
        public static extern int CMMISDK_GetCapabilityOfTiltDetection(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfMeasMode")]
        public static extern int CMMISDK_GetCapabilityOfMeasMode(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfSpecularComponent")]
        public static extern int CMMISDK_GetCapabilityOfSpecularComponent(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfUv")]
        public static extern int CMMISDK_GetCapabilityOfUv(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfUvFilter")]
        public static extern int CMMISDK_GetCapabilityOfUvFilter(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfAutoAverageTimes")]
        public static extern int CMMISDK_GetCapabilityOfAutoAverageTimes(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfManuAverageTimes")]
        public static extern int CMMISDK_GetCapabilityOfManuAverageTimes(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfManuAverageSaveMode")]
        public static extern int CMMISDK_GetCapabilityOfManuAverageSaveMode(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfSmcEnable")]
        public static extern int CMMISDK_GetCapabilityOfSmcEnable(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfSmcThreshold")]
        public static extern int CMMISDK_GetCapabilityOfSmcThreshold(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfSmcTimes")]
        public static extern int CMMISDK_GetCapabilityOfSmcTimes(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfDisplayType")]
        public static extern int CMMISDK_GetCapabilityOfDisplayType(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Unlike most capability queries, this one and the illuminant query take an extra inNum.
        /// That extra value is passed straight through to the native function.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfObserver")]
        public static extern int CMMISDK_GetCapabilityOfObserver(int inInstrumentNo, int inNum, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Has the same signature as the observer query above, including inNum, so the two are
        /// interchangeable at compile time. Only the entry point selects which capability is read.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfIlluminant")]
        public static extern int CMMISDK_GetCapabilityOfIlluminant(int inInstrumentNo, int inNum, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfColorSpace")]
        public static extern int CMMISDK_GetCapabilityOfColorSpace(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfEquation")]
        public static extern int CMMISDK_GetCapabilityOfEquation(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfCustomIndex")]
        public static extern int CMMISDK_GetCapabilityOfCustomIndex(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfDirection")]
        public static extern int CMMISDK_GetCapabilityOfDirection(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfSample")]
        public static extern int CMMISDK_GetCapabilityOfSample(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfTarget")]
        public static extern int CMMISDK_GetCapabilityOfTarget(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfAutoTarget")]
        public static extern int CMMISDK_GetCapabilityOfAutoTarget(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfAutoTargetThreshold")]
        public static extern int CMMISDK_GetCapabilityOfAutoTargetThreshold(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfTargetFilter")]
        public static extern int CMMISDK_GetCapabilityOfTargetFilter(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfTargetProtect")]
        public static extern int CMMISDK_GetCapabilityOfTargetProtect(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// The tolerance-item, parametric and warning-level queries keep the common shape, with no
        /// extra selector.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfToleranceItem")]
        public static extern int CMMISDK_GetCapabilityOfToleranceItem(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfParametric")]
        public static extern int CMMISDK_GetCapabilityOfParametric(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfWarningLevel")]
        public static extern int CMMISDK_GetCapabilityOfWarningLevel(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfInstrumentMode")]
        public static extern int CMMISDK_GetCapabilityOfInstrumentMode(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfUserType")]
        public static extern int CMMISDK_GetCapabilityOfUserType(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfAutoPrint")]
        public static extern int CMMISDK_GetCapabilityOfAutoPrint(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfBrightness")]
        public static extern int CMMISDK_GetCapabilityOfBrightness(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfScreenDirection")]
        public static extern int CMMISDK_GetCapabilityOfScreenDirection(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfSound")]
        public static extern int CMMISDK_GetCapabilityOfSound(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// The calibration-related capability queries (interval, user, annual, zero-skip) keep the
        /// same shape as the display-related ones before them.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfCalibrationInterval")]
        public static extern int CMMISDK_GetCapabilityOfCalibrationInterval(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfUserCalibration")]
        public static extern int CMMISDK_GetCapabilityOfUserCalibration(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfAnnualCalibration")]
        public static extern int CMMISDK_GetCapabilityOfAnnualCalibration(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfZeroCalibrationSkip")]
        public static extern int CMMISDK_GetCapabilityOfZeroCalibrationSkip(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfDateFormat")]
        public static extern int CMMISDK_GetCapabilityOfDateFormat(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfLanguage")]
        public static extern int CMMISDK_GetCapabilityOfLanguage(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfPowerSaving")]
        public static extern int CMMISDK_GetCapabilityOfPowerSaving(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// The function-capability query pairs with SetFunctionEnable/GetFunctionEnable only by
        /// name; the two share no parameter at this level.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfFunction")]
        public static extern int CMMISDK_GetCapabilityOfFunction(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfWakeOnCommunication")]
        public static extern int CMMISDK_GetCapabilityOfWakeOnCommunication(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// The last capability query; the wireless configuration calls come further down.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCapabilityOfWireless")]
        public static extern int CMMISDK_GetCapabilityOfWireless(int inInstrumentNo, ref CMMISDK_Capability outCapability);
        /// <summary>
        /// Takes no instrument number, so it is a pure computation inside the DLL. The double
        /// arrays are passed as pointers to their first elements with no lengths, so pIn and pOut
        /// must already be sized to what the native code reads and writes for the given sp and ep.
        /// Passing null gives the native side a null pointer.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CalculateColor")]
        public static extern int CMMISDK_CalculateColor(int obs, int ill, int color, int sp, int ep, double[] pIn, double[] pOut);
        /// <summary>
        /// Works like CalculateColor but with four arrays: pIn_T, pIn_S, pParam and pOut. Each must
        /// be allocated before the call, because only the pointer crosses the boundary and the
        /// native code cannot grow a managed array.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CalculateEquation")]
        public static extern int CMMISDK_CalculateEquation(int obs, int ill, int equation, int sp, int ep, double[] pIn_T, double[] pIn_S, double[] pParam, double[] pOut);
        /// <summary>
        /// Takes only the instrument number. It clears state on the instrument side, and no managed
        /// object is touched.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ClearSampleInfo")]
        public static extern int CMMISDK_ClearSampleInfo(int inInstrumentNo);
        /// <summary>
        /// inNum is passed straight through with the instrument number.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SaveSampleInfo")]
        public static extern int CMMISDK_SaveSampleInfo(int inInstrumentNo, int inNum);
        /// <summary>
        /// Writes a single CMMISDK_SampleProperty. The *All variants further down use a different
        /// struct type, so the two are not interchangeable.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSampleProperty")]
        public static extern int CMMISDK_SetSampleProperty(int inInstrumentNo, ref CMMISDK_SampleProperty inProperty);
        /// <summary>
        /// inDataType chooses how the native side interprets the CMMISDK_Data it receives. The 32
        /// variants below use CMMISDK_Data32 instead, so using the wrong struct for an entry point
        /// corrupts the exchange.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSampleData")]
        public static extern int CMMISDK_SetSampleData(int inInstrumentNo, int inDataType, ref CMMISDK_Data inData);
        /// <summary>
        /// Sends the whole target property block at once by reference. The matching getter uses the
        /// identical struct, which allows a read-modify-write round trip.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTargetPropertyAll")]
        public static extern int CMMISDK_SetTargetPropertyAll(int inInstrumentNo, ref CMMISDK_TargetPropertyAll inProperty);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTargetPropertyAll")]
        public static extern int CMMISDK_GetTargetPropertyAll(int inInstrumentNo, ref CMMISDK_TargetPropertyAll outProperty);
        /// <summary>
        /// The sample-side counterpart of the target property block, built on the same read/write
        /// pair pattern.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSamplePropertyAll")]
        public static extern int CMMISDK_SetSamplePropertyAll(int inInstrumentNo, ref CMMISDK_SamplePropertyAll inProperty);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSamplePropertyAll")]
        public static extern int CMMISDK_GetSamplePropertyAll(int inInstrumentNo, ref CMMISDK_SamplePropertyAll outProperty);
        /// <summary>
        /// Only an instrument number and inNum are passed. Whatever is loaded stays inside the
        /// native library or the instrument.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_LoadTargetData")]
        public static extern int CMMISDK_LoadTargetData(int inInstrumentNo, int inNum);
        /// <summary>
        /// inUuid is an input passed by ref, so the caller's CMMISDK_Uuid must be fully populated.
        /// The int result is the only answer returned.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CheckTargetDuplication")]
        public static extern int CMMISDK_CheckTargetDuplication(int inInstrumentNo, int inNum, ref CMMISDK_Uuid inUuid);
        /// <summary>
        /// The Data32 family reuses one struct type for sample and target data in both directions.
        /// inDataType must match between a set and a later get for the values to correspond.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSampleData32")]
        public static extern int CMMISDK_SetSampleData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 inData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSampleData32")]
        public static extern int CMMISDK_GetSampleData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 outData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTargetData32")]
        public static extern int CMMISDK_SetTargetData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 inData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTargetData32")]
        public static extern int CMMISDK_GetTargetData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 outData);
        /// <summary>
        /// Takes two ref structs, a colour condition and the data. Both must be initialised,
        /// because each reaches the native side as a pointer.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTargetDataColor32")]
        public static extern int CMMISDK_SetTargetDataColor32(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_ColorCond inCond, ref CMMISDK_Data32 inData);
        /// <summary>
        /// Fills both outCond and outData in one call, selected by inDataType and inNum.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTargetDataColor32")]
        public static extern int CMMISDK_GetTargetDataColor32(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_ColorCond outCond, ref CMMISDK_Data32 outData);
        /// <summary>
        /// inDirection is a third int selector after inNum. This signature gives it no typed
        /// meaning.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_LoadSampleInfoForM6")]
        public static extern int CMMISDK_LoadSampleInfoForM6(int inInstrumentNo, int inNum, int inDirection);
        /// <summary>
        /// Returns one CMMISDK_TraceabilityForMeas block per call, keyed only by the instrument
        /// number.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForMeasurement")]
        public static extern int CMMISDK_GetTraceabilityForMeasurement(int inInstrumentNo, ref CMMISDK_TraceabilityForMeas outTraceability);
        /// <summary>
        /// The traceability sections for white, gloss and user calibration, UV adjust and diagnosis
        /// each start with a Set/Get pair that exchanges a single int inNum.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForWhiteCal")]
        public static extern int CMMISDK_SetTraceabilityForWhiteCal(int inInstrumentNo, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForWhiteCal")]
        public static extern int CMMISDK_GetTraceabilityForWhiteCal(int inInstrumentNo, ref int outNum);
        /// <summary>
        /// The Prop calls take inNum as an index alongside a CMMISDK_TraceabilityProp. For a set
        /// followed by a get to refer to the same record, both must use the same inNum.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForWhiteCalProp")]
        public static extern int CMMISDK_SetTraceabilityForWhiteCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForWhiteCalProp")]
        public static extern int CMMISDK_GetTraceabilityForWhiteCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp);
        /// <summary>
        /// The Check calls add an inType before inNum and return only a status, with no output
        /// parameter.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CheckTraceabilityWhiteCal")]
        public static extern int CMMISDK_CheckTraceabilityWhiteCal(int inInstrumentNo, int inType, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForGlossCal")]
        public static extern int CMMISDK_SetTraceabilityForGlossCal(int inInstrumentNo, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForGlossCal")]
        public static extern int CMMISDK_GetTraceabilityForGlossCal(int inInstrumentNo, ref int outNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForGlossCalProp")]
        public static extern int CMMISDK_SetTraceabilityForGlossCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForGlossCalProp")]
        public static extern int CMMISDK_GetTraceabilityForGlossCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CheckTraceabilityGlossCal")]
        public static extern int CMMISDK_CheckTraceabilityGlossCal(int inInstrumentNo, int inType, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForUserCal")]
        public static extern int CMMISDK_SetTraceabilityForUserCal(int inInstrumentNo, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForUserCal")]
        public static extern int CMMISDK_GetTraceabilityForUserCal(int inInstrumentNo, ref int outNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForUserCalProp")]
        public static extern int CMMISDK_SetTraceabilityForUserCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForUserCalProp")]
        public static extern int CMMISDK_GetTraceabilityForUserCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CheckTraceabilityUserCal")]
        public static extern int CMMISDK_CheckTraceabilityUserCal(int inInstrumentNo, int inType, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForUvAdjust")]
        public static extern int CMMISDK_SetTraceabilityForUvAdjust(int inInstrumentNo, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForUvAdjust")]
        public static extern int CMMISDK_GetTraceabilityForUvAdjust(int inInstrumentNo, ref int outNum);
        /// <summary>
        /// The UV-adjust Prop calls carry a second struct, CMMISDK_TraceabilityUvAdjust, next to
        /// the common prop. Both are passed by pointer and both must match the native layouts.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForUvAdjustProp")]
        public static extern int CMMISDK_SetTraceabilityForUvAdjustProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp, ref CMMISDK_TraceabilityUvAdjust inUvAdjust);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForUvAdjustProp")]
        public static extern int CMMISDK_GetTraceabilityForUvAdjustProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp, ref CMMISDK_TraceabilityUvAdjust outUvAdjust);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CheckTraceabilityUvAdjust")]
        public static extern int CMMISDK_CheckTraceabilityUvAdjust(int inInstrumentNo, int inType, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForDiagnosis")]
        public static extern int CMMISDK_SetTraceabilityForDiagnosis(int inInstrumentNo, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForDiagnosis")]
        public static extern int CMMISDK_GetTraceabilityForDiagnosis(int inInstrumentNo, ref int outNum);
        /// <summary>
        /// Diagnosis traceability likewise pairs the common prop with a
        /// CMMISDK_TraceabilityDiagnosis struct in each direction.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForDiagnosisProp")]
        public static extern int CMMISDK_SetTraceabilityForDiagnosisProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp, ref CMMISDK_TraceabilityDiagnosis inDiagnosis);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForDiagnosisProp")]
        public static extern int CMMISDK_GetTraceabilityForDiagnosisProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp, ref CMMISDK_TraceabilityDiagnosis outDiagnosis);
        /// <summary>
        /// The zero-cal and white-cal count sections swap the common prop struct for
        /// CMMISDK_TraceabilityCalCount, and they have no Check call.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForZeroCalCount")]
        public static extern int CMMISDK_SetTraceabilityForZeroCalCount(int inInstrumentNo, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForZeroCalCount")]
        public static extern int CMMISDK_GetTraceabilityForZeroCalCount(int inInstrumentNo, ref int outNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForZeroCalCountProp")]
        public static extern int CMMISDK_SetTraceabilityForZeroCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount inProp);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForZeroCalCountProp")]
        public static extern int CMMISDK_GetTraceabilityForZeroCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount outProp);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForWhiteCalCount")]
        public static extern int CMMISDK_SetTraceabilityForWhiteCalCount(int inInstrumentNo, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForWhiteCalCount")]
        public static extern int CMMISDK_GetTraceabilityForWhiteCalCount(int inInstrumentNo, ref int outNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTraceabilityForWhiteCalCountProp")]
        public static extern int CMMISDK_SetTraceabilityForWhiteCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount inProp);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTraceabilityForWhiteCalCountProp")]
        public static extern int CMMISDK_GetTraceabilityForWhiteCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount outProp);
        /// <summary>
        /// The coefficient is addressed by four ints: area, type, uv and cond. The getter has no
        /// input cond and returns one through outCond instead, so callers cannot assume the setter
        /// and getter take the same key.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetEachCoefForUvAdjust")]
        public static extern int CMMISDK_SetEachCoefForUvAdjust(int inInstrumentNo, int inArea, int inType, int inUv, int inCond, ref CMMISDK_UvAdjustCoef inCoef);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEachCoefForUvAdjust")]
        public static extern int CMMISDK_GetEachCoefForUvAdjust(int inInstrumentNo, int inArea, int inType, int inUv, ref int outCond, ref CMMISDK_UvAdjustCoef outCoef);
        /// <summary>
        /// Sets a single cond value without area, type or uv, separate from the per-coefficient
        /// cond above.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCondForUvAdjust")]
        public static extern int CMMISDK_SetCondForUvAdjust(int inInstrumentNo, int inCond);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCondForUvAdjust")]
        public static extern int CMMISDK_GetCondForUvAdjust(int inInstrumentNo, ref int outCond);
        /// <summary>
        /// Clears one coefficient using the same four-part key as the setter, cond included.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ClearEachCoefForUvAdjust")]
        public static extern int CMMISDK_ClearEachCoefForUvAdjust(int inInstrumentNo, int inArea, int inType, int inUv, int inCond);
        /// <summary>
        /// An int on/off switch for wavelength correction, read back by the getter below.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWavelengthCorrection")]
        public static extern int CMMISDK_SetWavelengthCorrection(int inInstrumentNo, int inEnable);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWavelengthCorrection")]
        public static extern int CMMISDK_GetWavelengthCorrection(int inInstrumentNo, ref int outEnable);
        /// <summary>
        /// Takes only the instrument number. Use GetLicenseInfo to confirm what remains.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ClearLicenseInfo")]
        public static extern int CMMISDK_ClearLicenseInfo(int inInstrumentNo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetLicenseInfo")]
        public static extern int CMMISDK_SetLicenseInfo(int inInstrumentNo, ref CMMISDK_LicenseInfo inInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetLicenseInfo")]
        public static extern int CMMISDK_GetLicenseInfo(int inInstrumentNo, ref CMMISDK_LicenseInfo outInfo);
        /// <summary>
        /// inJobNum selects the slot and the CMMISDK_Uuid is passed by pointer. The getter uses the
        /// same pair of parameters in reverse.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetJobId")]
        public static extern int CMMISDK_SetJobId(int inInstrumentNo, int inJobNum, ref CMMISDK_Uuid inId);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetJobId")]
        public static extern int CMMISDK_GetJobId(int inInstrumentNo, int inJobNum, ref CMMISDK_Uuid outId);
        /// <summary>
        /// inMode is a bare int shared with GetWireless. Valid values come from the native side.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWireless")]
        public static extern int CMMISDK_SetWireless(int inInstrumentNo, int inMode);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWireless")]
        public static extern int CMMISDK_GetWireless(int inInstrumentNo, ref int outMode);
        /// <summary>
        /// Takes no instrument number, so the broadcast address is a library-wide setting rather
        /// than a per-instrument one.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWLANBroadcast")]
        public static extern int CMMISDK_SetWLANBroadcast(ref CMMISDK_IP inIP);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWLANBroadcast")]
        public static extern int CMMISDK_GetWLANBroadcast(ref CMMISDK_IP outIP);
        /// <summary>
        /// Also library-wide. It reports a count through outCount and does not return the devices
        /// themselves.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SearchWLANDevice")]
        public static extern int CMMISDK_SearchWLANDevice(ref int outCount);
        /// <summary>
        /// Takes an index inNum and no instrument number. Which device a given index yields is
        /// fixed by the native library, and nothing here checks it against the count reported
        /// above.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWLANDevice")]
        public static extern int CMMISDK_GetWLANDevice(int inNum, ref CMMISDK_DeviceInfo outInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWLANPort")]
        public static extern int CMMISDK_SetWLANPort(int inInstrumentNo, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWLANPort")]
        public static extern int CMMISDK_GetWLANPort(int inInstrumentNo, ref int outNum);
        /// <summary>
        /// Ad-hoc settings come in two struct forms, CMMISDK_AdHocInfo and CMMISDK_AdHocInfoPlus,
        /// each with its own entry points. The two must not be mixed.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWLANInfoForAdHoc")]
        public static extern int CMMISDK_SetWLANInfoForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfo inInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWLANInfoForAdHoc")]
        public static extern int CMMISDK_GetWLANInfoForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfo outInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWLANInfoPlusForAdHoc")]
        public static extern int CMMISDK_SetWLANInfoPlusForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfoPlus inInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWLANInfoPlusForAdHoc")]
        public static extern int CMMISDK_GetWLANInfoPlusForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfoPlus outInfo);
        /// <summary>
        /// Infrastructure settings are indexed by inNum, so several entries can be kept per
        /// instrument.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWLANInfoForInfrastructure")]
        public static extern int CMMISDK_SetWLANInfoForInfrastructure(int inInstrumentNo, int inNum, ref CMMISDK_InfrastructureInfo inInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWLANInfoForInfrastructure")]
        public static extern int CMMISDK_GetWLANInfoForInfrastructure(int inInstrumentNo, int inNum, ref CMMISDK_InfrastructureInfo outInfo);
        /// <summary>
        /// Power control is exchanged as a CMMISDK_GroupList by pointer in both directions.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWLANPowerControl")]
        public static extern int CMMISDK_SetWLANPowerControl(int inInstrumentNo, ref CMMISDK_GroupList inParam);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWLANPowerControl")]
        public static extern int CMMISDK_GetWLANPowerControl(int inInstrumentNo, ref CMMISDK_GroupList outParam);
        /// <summary>
        /// The version struct is filled in place and is the only output.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWirelessVersion")]
        public static extern int CMMISDK_GetWirelessVersion(int inInstrumentNo, ref CMMISDK_Version version);
        /// <summary>
        /// inData is a raw pointer, so the caller supplies and frees the unmanaged buffer. The
        /// receive call below likewise needs a buffer the native side can write into.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SendWLANTestData")]
        public static extern int CMMISDK_SendWLANTestData(int inInstrumentNo, IntPtr inData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_RecvWLANTestData")]
        public static extern int CMMISDK_RecvWLANTestData(int inInstrumentNo, IntPtr outData);
        /// <summary>
        /// Takes no value besides the instrument number. The getter that follows returns the
        /// reading as an int.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWLANRssi")]
        public static extern int CMMISDK_SetWLANRssi(int inInstrumentNo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWLANRssi")]
        public static extern int CMMISDK_GetWLANRssi(int inInstrumentNo, ref int outRssi);
        /// <summary>
        /// One call fills both an error log and a support memo for entry inNum. It reuses the
        /// structs from GetErrorLog and GetSupportMemo, so their layouts must suit every one of
        /// these entry points.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWLANLog")]
        public static extern int CMMISDK_GetWLANLog(int inInstrumentNo, int inNum, ref CMMISDK_ErrorLog outLog, ref CMMISDK_SupportMemo outMemo);
        /// <summary>
        /// The instrument, printer and scanner Bluetooth settings all use CMMISDK_BluetoothInfo.
        /// Only the entry point decides which device the settings apply to.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetBluetoothForInstrument")]
        public static extern int CMMISDK_SetBluetoothForInstrument(int inInstrumentNo, ref CMMISDK_BluetoothInfo inInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetBluetoothForInstrument")]
        public static extern int CMMISDK_GetBluetoothForInstrument(int inInstrumentNo, ref CMMISDK_BluetoothInfo outInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetBluetoothForPrinter")]
        public static extern int CMMISDK_SetBluetoothForPrinter(int inInstrumentNo, ref CMMISDK_BluetoothInfo inInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetBluetoothForPrinter")]
        public static extern int CMMISDK_GetBluetoothForPrinter(int inInstrumentNo, ref CMMISDK_BluetoothInfo outInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetBluetoothForScanner")]
        public static extern int CMMISDK_SetBluetoothForScanner(int inInstrumentNo, ref CMMISDK_BluetoothInfo inInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetBluetoothForScanner")]
        public static extern int CMMISDK_GetBluetoothForScanner(int inInstrumentNo, ref CMMISDK_BluetoothInfo outInfo);
        /// <summary>
        /// Camera ids are carried in a CMMISDK_Port struct. The Ex variants use the same type under
        /// different exports.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCameraId")]
        public static extern int CMMISDK_SetCameraId(int inInstrumentNo, ref CMMISDK_Port inId);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCameraId")]
        public static extern int CMMISDK_GetCameraId(int inInstrumentNo, ref CMMISDK_Port outId);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCameraIdEx")]
        public static extern int CMMISDK_SetCameraIdEx(int inInstrumentNo, ref CMMISDK_Port inId);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCameraIdEx")]
        public static extern int CMMISDK_GetCameraIdEx(int inInstrumentNo, ref CMMISDK_Port outId);
        /// <summary>
        /// The X and Y positions are passed as two separate ints. The getter returns them through
        /// two ref ints.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetFinderCenterPosition")]
        public static extern int CMMISDK_SetFinderCenterPosition(int inInstrumentNo, int inPosX, int inPosY);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetFinderCenterPosition")]
        public static extern int CMMISDK_GetFinderCenterPosition(int inInstrumentNo, ref int outPosX, ref int outPosY);
        /// <summary>
        /// The X and Y lists are separate CMMISDK_GroupList structs passed together, so the entries
        /// at each position in the two lists are paired only by order.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetMarkingStartPosition")]
        public static extern int CMMISDK_SetMarkingStartPosition(int inInstrumentNo, ref CMMISDK_GroupList inPosX, ref CMMISDK_GroupList inPosY);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetMarkingStartPosition")]
        public static extern int CMMISDK_GetMarkingStartPosition(int inInstrumentNo, ref CMMISDK_GroupList outPosX, ref CMMISDK_GroupList outPosY);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCorrectionCornerPosition")]
        public static extern int CMMISDK_SetCorrectionCornerPosition(int inInstrumentNo, ref CMMISDK_GroupList inPosX, ref CMMISDK_GroupList inPosY);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCorrectionCornerPosition")]
        public static extern int CMMISDK_GetCorrectionCornerPosition(int inInstrumentNo, ref CMMISDK_GroupList outPosX, ref CMMISDK_GroupList outPosY);
        /// <summary>
        /// Takes no positions. Afterwards the result is readable through
        /// GetCorrectionCornerPosition.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ExtractCorrectionCornerPosition")]
        public static extern int CMMISDK_ExtractCorrectionCornerPosition(int inInstrumentNo);
        /// <summary>
        /// Same raw-buffer contract as GetScreenImage: the caller allocates outImage, and inParam
        /// affects what the native side writes into it.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetFinderImageDependingOnParam")]
        public static extern int CMMISDK_GetFinderImageDependingOnParam(int inInstrumentNo, int inParam, IntPtr outImage);
        /// <summary>
        /// Exposure time and gain are plain ints with no unit in the signature. Each setter is
        /// paired with a getter that uses the same encoding.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCameraExposureTime")]
        public static extern int CMMISDK_SetCameraExposureTime(int inInstrumentNo, int inTime);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCameraExposureTime")]
        public static extern int CMMISDK_GetCameraExposureTime(int inInstrumentNo, ref int outTime);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCameraGain")]
        public static extern int CMMISDK_SetCameraGain(int inInstrumentNo, int inGain);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCameraGain")]
        public static extern int CMMISDK_GetCameraGain(int inInstrumentNo, ref int outGain);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetPointerCenterPosition")]
        public static extern int CMMISDK_SetPointerCenterPosition(int inInstrumentNo, int inPosX, int inPosY);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetPointerCenterPosition")]
        public static extern int CMMISDK_GetPointerCenterPosition(int inInstrumentNo, ref int outPosX, ref int outPosY);
        /// <summary>
        /// Takes only the instrument number. Read the outcome with GetPointerCenterPosition.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_AdjustPointerCenterPosition")]
        public static extern int CMMISDK_AdjustPointerCenterPosition(int inInstrumentNo);
        /// <summary>
        /// The white balance parameter is one int each way.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCameraWhiteBalance")]
        public static extern int CMMISDK_SetCameraWhiteBalance(int inInstrumentNo, int inParam);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCameraWhiteBalance")]
        public static extern int CMMISDK_GetCameraWhiteBalance(int inInstrumentNo, ref int outParam);
        /// <summary>
        /// The offline mode, warning and error-code setters each take one int, and none has a
        /// getter in this class.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetOfflineMode")]
        public static extern int CMMISDK_SetOfflineMode(int inInstrumentNo, int inOfflineMode);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWarning")]
        public static extern int CMMISDK_SetWarning(int inInstrumentNo, int warning);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetErrorCode")]
        public static extern int CMMISDK_SetErrorCode(int inInstrumentNo, int code);
        /// <summary>
        /// Reports how many offline map entries exist. GetOfflineMapEach has no index parameter, so
        /// which entry each call returns, and any link to BeginOfflineMap, is decided inside the
        /// native library.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetOfflineMapCount")]
        public static extern int CMMISDK_GetOfflineMapCount(int inInstrumentNo, ref int outCount);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_BeginOfflineMap")]
        public static extern int CMMISDK_BeginOfflineMap(int inInstrumentNo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetOfflineMapEach")]
        public static extern int CMMISDK_GetOfflineMapEach(int inInstrumentNo, ref CMMISDK_OfflineMap outMap);
        /// <summary>
        /// Writes one CMMISDK_OfflineMap per call. As with the getter, there is no index, so the
        /// position is held natively.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetOfflineMapEach")]
        public static extern int CMMISDK_SetOfflineMapEach(int inInstrumentNo, ref CMMISDK_OfflineMap inMap);
        /// <summary>
        /// inMode and inRandom are passed as two independent ints.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetOfflineOutputMode")]
        public static extern int CMMISDK_SetOfflineOutputMode(int inInstrumentNo, int inMode, int inRandom);
        /// <summary>
        /// Fills the extended CMMISDK_InstrumentInfoEx struct in one call.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetInstrumentInfoEx")]
        public static extern int CMMISDK_GetInstrumentInfoEx(int inInstrumentNo, ref CMMISDK_InstrumentInfoEx outInfo);
        /// <summary>
        /// Has no instrument number. The port struct goes in by pointer and a CMMISDK_InstInfo
        /// comes back, so both structs must be initialised before the call.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SearchInstrument")]
        public static extern int CMMISDK_SearchInstrument(ref CMMISDK_Port inPortInfo, ref CMMISDK_InstInfo outInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetShutdownEnable")]
        public static extern int CMMISDK_SetShutdownEnable(int inInstrumentNo, int inEnable);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetShutdownEnable")]
        public static extern int CMMISDK_GetShutdownEnable(int inInstrumentNo, ref int outEnable);
        /// <summary>
        /// Takes one int and has no getter among these declarations.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetVariationCode")]
        public static extern int CMMISDK_SetVariationCode(int inInstrumentNo, int inVariationCode);
        /// <summary>
        /// inType selects which date is returned into the shared CMMISDK_DateTime struct.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetOptionalDate")]
        public static extern int CMMISDK_GetOptionalDate(int inInstrumentNo, int inType, ref CMMISDK_DateTime outDate);
        /// <summary>
        /// Returns a single int ratio, unlike the three-ratio lamp checks earlier in the class.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_DiagnoseLightSource")]
        public static extern int CMMISDK_DiagnoseLightSource(int inInstrumentNo, ref int outRatio);
    }
}
