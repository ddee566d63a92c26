/*
 * Binds managed static methods to same-named exports of the 32-bit native instrument library, with
 * no managed logic between the caller and native code. Connect writes an instrument number through
 * its ref argument, and every other entry point except GetSDKVersion takes that number as its
 * first argument. Results come back through ref parameters and caller-owned IntPtr buffers. Inputs
 * go in as by-value scalars or as ref structs whose layouts are defined elsewhere. The runtime
 * locates the DLL and each export on first use, so a missing file or export surfaces as an
 * exception on that call, not at startup.
 */
namespace Dradevio.CMMISDK.API
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Static P/Invoke entry points into the 32-bit CMMISDK_x86.dll. Every method returns the
    /// native int status unchanged; CMMISDK_API picks this class or its twin by process bitness.
    /// </summary>
    internal class CMMISDK_API_x86
    {
        /// <summary>
        /// No CallingConvention is set, so the runtime uses Winapi, which is stdcall in a 32-bit
        /// Windows process, and the native exports must use that convention. Because EntryPoint is
        /// spelled out, renaming this C# method would not change which export is bound. If
        /// CMMISDK_x86.dll is absent, the first call throws DllNotFoundException. Loading it into a
        /// 64-bit process throws BadImageFormatException.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_CancelMeasurement")]
        public static extern int CMMISDK_CancelMeasurement(int inInstrumentNo);
        /// <summary>
        /// Only the instrument number crosses the boundary. SetCoefForUvAdjust addresses
        /// coefficients by measurement area, data type and condition, but this call passes none of
        /// them, so any narrowing is left to the native side.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ClearCoefForUvAdjust")]
        public static extern int CMMISDK_ClearCoefForUvAdjust(int inInstrumentNo);
        /// <summary>
        /// inJobNum is passed as a plain 32-bit value with no range check. The same job number is
        /// taken by GetJobInfo, SetJobInfo, the job step calls and the job image calls.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ClearJobInfo")]
        public static extern int CMMISDK_ClearJobInfo(int inInstrumentNo, int inJobNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ClearTargetInfo")]
        public static extern int CMMISDK_ClearTargetInfo(int inInstrumentNo);
        /// <summary>
        /// Takes no output. IsTriggerData is the call in this class that reports trigger-data
        /// state, through its ref int.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ClearTriggerData")]
        public static extern int CMMISDK_ClearTriggerData(int inInstrumentNo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ClearUvAdjustInfo")]
        public static extern int CMMISDK_ClearUvAdjustInfo(int inInstrumentNo);
        /// <summary>
        /// Both arguments are passed as pointers. The port struct goes by reference and is
        /// marshaled per its own layout attributes, which must match the native struct field for
        /// field. For outInstrumentNo the caller passes an assigned int that native code writes
        /// into. Example: int no = 0; if the native call stores 2, no becomes 2 after the call, and
        /// 2 is then the inInstrumentNo for later calls and for Disconnect.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_Connect")]
        public static extern int CMMISDK_Connect(ref CMMISDK_Port inPort, ref int outInstrumentNo);
        /// <summary>
        /// Takes no sample number, unlike DeleteSampleData below, which takes the same kind of
        /// number as LoadSampleInfo.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_DeleteAllSampleData")]
        public static extern int CMMISDK_DeleteAllSampleData(int inInstrumentNo);
        /// <summary>
        /// The target counterpart of DeleteAllSampleData. DeleteTargetData takes a single number of
        /// the same kind that LoadTargetInfo and SaveTargetInfo use.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_DeleteAllTargetData")]
        public static extern int CMMISDK_DeleteAllTargetData(int inInstrumentNo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_DeleteSampleData")]
        public static extern int CMMISDK_DeleteSampleData(int inInstrumentNo, int inSampleNumber);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_DeleteTargetData")]
        public static extern int CMMISDK_DeleteTargetData(int inInstrumentNo, int inTargetNumber);
        /// <summary>
        /// SetLastError is not set on these imports, so Marshal.GetLastWin32Error carries no
        /// meaning after any call here. The int result is the only error channel. After this call
        /// the managed int from Connect still holds its old value, and nothing in this class stops
        /// it being passed again.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_Disconnect")]
        public static extern int CMMISDK_Disconnect(int inInstrumentNo);
        /// <summary>
        /// The same CMMISDK_GroupList type is used by SetActiveGroup, so a struct filled here can
        /// be handed back unchanged. Only the struct's marshaling layout governs what the native
        /// side reads and writes.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetActiveGroup")]
        public static extern int CMMISDK_GetActiveGroup(int inInstrumentNo, ref CMMISDK_GroupList outGroup);
        /// <summary>
        /// Reads through a ref int. The matching setter, SetActiveTarget, takes the number by value
        /// instead.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetActiveTarget")]
        public static extern int CMMISDK_GetActiveTarget(int inInstrumentNo, ref int outNum);
        /// <summary>
        /// The struct is passed by reference, so native code writes into the caller's instance in
        /// place. SetAdminPassword takes the same struct type by reference as input.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetAdminPassword")]
        public static extern int CMMISDK_GetAdminPassword(int inInstrumentNo, ref CMMISDK_AdminPass outAdminPass);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetAnnualCalibration")]
        public static extern int CMMISDK_GetAnnualCalibration(int inInstrumentNo, ref int outValue);
        /// <summary>
        /// This is the read/write pattern for most scalar settings here. The getter takes a ref int
        /// the native side fills, and the Set counterpart passes the same kind of value by value. A
        /// value read here can be written back through SetAutoAverageTimes.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetAutoAverageTimes")]
        public static extern int CMMISDK_GetAutoAverageTimes(int inInstrumentNo, ref int outAutoAverageTimes);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetAutoPrint")]
        public static extern int CMMISDK_GetAutoPrint(int inInstrumentNo, ref int outAutoPrint);
        /// <summary>
        /// Returns two values through separate pointers: an int flag and a 4-byte float.
        /// SetAutoTarget passes the same pair by value in the same order.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetAutoTarget")]
        public static extern int CMMISDK_GetAutoTarget(int inInstrumentNo, ref int outEnable, ref float outThreshold);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetBrightness")]
        public static extern int CMMISDK_GetBrightness(int inInstrumentNo, ref int outBrightness);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCalibrationInterval")]
        public static extern int CMMISDK_GetCalibrationInterval(int inInstrumentNo, ref int outInterval);
        /// <summary>
        /// Uses the same out-parameter name as GetWarning. Both hand back a single int, and the
        /// class does not interpret either one.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCalibrationStatus")]
        public static extern int CMMISDK_GetCalibrationStatus(int inInstrumentNo, ref int outWarningCode);
        /// <summary>
        /// The area and data type select which coefficient set is read. The condition comes back
        /// through outCond rather than being passed in, while SetCoefForUvAdjust takes the
        /// condition as a by-value input alongside the same area and type.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCoefForUvAdjust")]
        public static extern int CMMISDK_GetCoefForUvAdjust(int inInstrumentNo, int inMeasArea, int inDataType, ref int outCond, ref CMMISDK_UvAdjustCoef outCoef);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetColorSpace")]
        public static extern int CMMISDK_GetColorSpace(int inInstrumentNo, ref int outColorSpace);
        /// <summary>
        /// Same struct type in both directions: SetCondSMC takes CMMISDK_CondSMC by reference as
        /// input.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCondSMC")]
        public static extern int CMMISDK_GetCondSMC(int inInstrumentNo, ref CMMISDK_CondSMC outCondSmc);
        /// <summary>
        /// The index number goes in by value and the result comes out through the ref int.
        /// SetCustomIndex takes two by-value ints, a number and an item.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetCustomIndex")]
        public static extern int CMMISDK_GetCustomIndex(int inInstrumentNo, int inNumber, ref int outCustomIndex);
        /// <summary>
        /// Fills two CMMISDK_Data structs in one call: outFullData first, then outCutData.
        /// SetDataForUvAdjust takes the same pair, in the same order, for the same inDataType and
        /// inNum.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetDataForUvAdjust")]
        public static extern int CMMISDK_GetDataForUvAdjust(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_Data outFullData, ref CMMISDK_Data outCutData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetDateFormat")]
        public static extern int CMMISDK_GetDateFormat(int inInstrumentNo, ref int outDateFormat);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetDetectedMask")]
        public static extern int CMMISDK_GetDetectedMask(int inInstrumentNo, ref int outArea);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetDirection")]
        public static extern int CMMISDK_GetDirection(int inInstrumentNo, ref int outDirection);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetDisplayType")]
        public static extern int CMMISDK_GetDisplayType(int inInstrumentNo, ref int outDisplayType);
        /// <summary>
        /// The Each variants of the UV-adjust getters add one by-value inSpecular argument ahead of
        /// the struct. Otherwise the signature is identical to the counterpart without Each, such
        /// as GetGanzForUvAdjust.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEachGanzForUvAdjust")]
        public static extern int CMMISDK_GetEachGanzForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustGG outGgData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEachIsoBrightnessForUvAdjust")]
        public static extern int CMMISDK_GetEachIsoBrightnessForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex outIsoBData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEachProfileForUvAdjust")]
        public static extern int CMMISDK_GetEachProfileForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_Data outProfileData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEachTintForUvAdjust")]
        public static extern int CMMISDK_GetEachTintForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex outTintData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEachWiForUvAdjust")]
        public static extern int CMMISDK_GetEachWiForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex outWiData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetEquation")]
        public static extern int CMMISDK_GetEquation(int inInstrumentNo, ref int outEquation);
        /// <summary>
        /// The IntPtr is passed by value, so native code cannot hand back a new pointer. It can
        /// only write into memory the caller already owns. A buffer from Marshal.AllocHGlobal must
        /// be large enough, stays the caller's, and must be freed with Marshal.FreeHGlobal after
        /// its bytes are copied out. In this 32-bit process the pointer is 4 bytes.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetFinderImage")]
        public static extern int CMMISDK_GetFinderImage(int inInstrumentNo, IntPtr outImage);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetGanzForUvAdjust")]
        public static extern int CMMISDK_GetGanzForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustGG outGgData);
        /// <summary>
        /// Area goes in by value. The plate id and an 8-byte double come back through two separate
        /// pointers. SetGlossCalibrationData passes area, plate id and double by value in that
        /// order, so a read pair can be written back directly.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetGlossCalibrationData")]
        public static extern int CMMISDK_GetGlossCalibrationData(int inInstrumentNo, int inMeasArea, ref int outCalPlateId, ref double outCalData);
        /// <summary>
        /// The gloss, user and white calibration date getters fill a CMMISDK_DateTime by reference.
        /// GetZeroCalibrationDate differs by taking an extra int selector. SetDateTime takes the
        /// same struct type as input.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetGlossCalibrationDate")]
        public static extern int CMMISDK_GetGlossCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime outDateTime);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetGroupName")]
        public static extern int CMMISDK_GetGroupName(int inInstrumentNo, int inGroupNum, ref CMMISDK_Group outGroupName);
        /// <summary>
        /// A single struct is filled in place. The class reads no field of it, so any
        /// interpretation happens in the caller.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetInstrumentInfo")]
        public static extern int CMMISDK_GetInstrumentInfo(int inInstrumentNo, ref CMMISDK_InstrumentInfo outInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetInstrumentMode")]
        public static extern int CMMISDK_GetInstrumentMode(int inInstrumentNo, ref int outMode);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetIsoBrightnessForUvAdjust")]
        public static extern int CMMISDK_GetIsoBrightnessForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex outIsoBData);
        /// <summary>
        /// The job number and image number both go by value and the image lands in the caller's
        /// buffer. It has the same ownership rules as GetFinderImage; the buffer must be allocated
        /// before the call and freed after.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetJobImage")]
        public static extern int CMMISDK_GetJobImage(int inInstrumentNo, int inJobNum, int inImageNum, IntPtr outImage);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetJobInfo")]
        public static extern int CMMISDK_GetJobInfo(int inInstrumentNo, int inJobNum, ref CMMISDK_JobInfo outInfo);
        /// <summary>
        /// Operation steps and result steps use different struct types, each with its own getter
        /// and setter keyed by job and step number. GetJobStepType returns an int through a
        /// pointer, so a caller can learn the step kind before choosing which struct to read.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetJobStepForOperation")]
        public static extern int CMMISDK_GetJobStepForOperation(int inInstrumentNo, int inJobNum, int inStepNum, ref CMMISDK_JobStepOperation outStepInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetJobStepForResult")]
        public static extern int CMMISDK_GetJobStepForResult(int inInstrumentNo, int inJobNum, int inStepNum, ref CMMISDK_JobStepResult outStepInfo);
        /// <summary>
        /// The type comes back as a bare int. The class does not map it to either step struct.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetJobStepType")]
        public static extern int CMMISDK_GetJobStepType(int inInstrumentNo, int inJobNum, int inStepNum, ref int outType);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetLanguage")]
        public static extern int CMMISDK_GetLanguage(int inInstrumentNo, ref int outLanguage);
        /// <summary>
        /// Fills a colour-condition struct and a data struct in one call for the given data type.
        /// ReadLatestDataColor has an identical parameter list and types.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetLatestDataColor")]
        public static extern int CMMISDK_GetLatestDataColor(int inInstrumentNo, int inDataType, ref CMMISDK_ColorCond outColorCond, ref CMMISDK_Data outData);
        /// <summary>
        /// Environmental data has its own struct type. The Get and Read forms differ only in name
        /// and export; their parameter lists match.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetLatestDataEnv")]
        public static extern int CMMISDK_GetLatestDataEnv(int inInstrumentNo, int inDataType, ref CMMISDK_EnvironmentalData outData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetLatestDataSpec")]
        public static extern int CMMISDK_GetLatestDataSpec(int inInstrumentNo, int inDataType, ref CMMISDK_Data outData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetManualAverageSaveMode")]
        public static extern int CMMISDK_GetManualAverageSaveMode(int inInstrumentNo, ref int outManualAverageSaveMode);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetManualAverageTimes")]
        public static extern int CMMISDK_GetManualAverageTimes(int inInstrumentNo, ref int outManualAverageTimes);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetMeasurementAngle")]
        public static extern int CMMISDK_GetMeasurementAngle(int inInstrumentNo, ref int outAngle);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetMeasurementArea")]
        public static extern int CMMISDK_GetMeasurementArea(int inInstrumentNo, ref int outMeasurementArea);
        /// <summary>
        /// The third image entry point that writes into a caller-supplied IntPtr buffer, with the
        /// same allocation and freeing rules as GetFinderImage.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetMeasurementImage")]
        public static extern int CMMISDK_GetMeasurementImage(int inInstrumentNo, IntPtr outImage);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetMeasurementMode")]
        public static extern int CMMISDK_GetMeasurementMode(int inInstrumentNo, ref int outMeasurementMode);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetMeasurementType")]
        public static extern int CMMISDK_GetMeasurementType(int inInstrumentNo, ref int outMeasurementType);
        /// <summary>
        /// Reads all group names into one CMMISDK_GroupAll struct. GetGroupName reads a single
        /// CMMISDK_Group chosen by inGroupNum, and SetMultipleGroupName and SetGroupName mirror the
        /// two.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetMultipleGroupName")]
        public static extern int CMMISDK_GetMultipleGroupName(int inInstrumentNo, ref CMMISDK_GroupAll outGroupAll);
        /// <summary>
        /// The first int selects which observer and illuminant pair to read. The two results come
        /// back through separate pointers, observer first. SetObserverAndIlluminant takes the
        /// selector and both values by value in the same order.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetObserverAndIlluminant")]
        public static extern int CMMISDK_GetObserverAndIlluminant(int inInstrumentNo, int inObsIll, ref int outObserver, ref int outIlluminant);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetOutputMinus")]
        public static extern int CMMISDK_GetOutputMinus(int inInstrumentNo, ref int outOnOff);
        /// <summary>
        /// Keyed by tolerance type and parametric id. The ForTarget variant below has an identical
        /// signature and struct type and differs only in the export it binds.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetParametric")]
        public static extern int CMMISDK_GetParametric(int inInstrumentNo, int inToleranceType, int inParametricId, ref CMMISDK_ParametricCoef outParametricCoef);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetParametricForTarget")]
        public static extern int CMMISDK_GetParametricForTarget(int inInstrumentNo, int inToleranceType, int inParametricId, ref CMMISDK_ParametricCoef outParametricCoef);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetPowerSaving")]
        public static extern int CMMISDK_GetPowerSaving(int inInstrumentNo, ref int outTime);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetProfileForUvAdjust")]
        public static extern int CMMISDK_GetProfileForUvAdjust(int inInstrumentNo, ref CMMISDK_Data outProfileData);
        /// <summary>
        /// inDataId selects which saved sample is read into the struct. GetSavedSampleCount gives
        /// the caller the count through a ref int.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSampleData")]
        public static extern int CMMISDK_GetSampleData(int inInstrumentNo, int inDataId, ref CMMISDK_Data outData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSampleProperty")]
        public static extern int CMMISDK_GetSampleProperty(int inInstrumentNo, ref CMMISDK_SampleProperty outProperty);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSampleTemperatureEnable")]
        public static extern int CMMISDK_GetSampleTemperatureEnable(int inInstrumentNo, ref int outEnable);
        /// <summary>
        /// The count comes back as a plain int. The class keeps no copy and does not enforce it as
        /// a bound when inDataId is passed to GetSampleData.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSavedSampleCount")]
        public static extern int CMMISDK_GetSavedSampleCount(int inInstrumentNo, ref int outCount);
        /// <summary>
        /// Uses the same CMMISDK_SavedTargetList type as GetTargetListInFilter, so one struct
        /// definition serves both the full list and the filtered list.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSavedTargetList")]
        public static extern int CMMISDK_GetSavedTargetList(int inInstrumentNo, ref CMMISDK_SavedTargetList outSavedTargetList);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetScreenDirection")]
        public static extern int CMMISDK_GetScreenDirection(int inInstrumentNo, ref int outDirection);
        /// <summary>
        /// Besides Connect, this is the only entry point without an instrument number, so it can be
        /// called before any connection is made. It still loads the DLL on first use.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSDKVersion")]
        public static extern int CMMISDK_GetSDKVersion(ref CMMISDK_Version outVersion);
        /// <summary>
        /// The sample-side and target-side selected tolerance calls share the CMMISDK_ToleranceList
        /// type in both directions, paired with SetSelectedTolerance and
        /// SetSelectedToleranceForTarget.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSelectedTolerance")]
        public static extern int CMMISDK_GetSelectedTolerance(int inInstrumentNo, ref CMMISDK_ToleranceList outToleranceList);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSelectedToleranceForTarget")]
        public static extern int CMMISDK_GetSelectedToleranceForTarget(int inInstrumentNo, ref CMMISDK_ToleranceList outToleranceList);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSound")]
        public static extern int CMMISDK_GetSound(int inInstrumentNo, ref int outSound);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetSpecularComponent")]
        public static extern int CMMISDK_GetSpecularComponent(int inInstrumentNo, ref int outSpecularComponent);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTargetData")]
        public static extern int CMMISDK_GetTargetData(int inInstrumentNo, int inDataType, ref CMMISDK_Data outData);
        /// <summary>
        /// Four inputs ahead of the two output structs: the instrument, a data id and an
        /// observer/illuminant selector. SetTargetDataColor takes the same inputs and struct types
        /// in the same order.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTargetDataColor")]
        public static extern int CMMISDK_GetTargetDataColor(int inInstrumentNo, int inDataId, int inObsIll, ref CMMISDK_ColorCond outColorCondition, ref CMMISDK_Data outColorData);
        /// <summary>
        /// Returns a filter int and a group list through two pointers. SetTargetFilter passes the
        /// int by value and the group list by reference.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTargetFilter")]
        public static extern int CMMISDK_GetTargetFilter(int inInstrumentNo, ref int outFilter, ref CMMISDK_GroupList outGroups);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTargetListInFilter")]
        public static extern int CMMISDK_GetTargetListInFilter(int inInstrumentNo, ref CMMISDK_SavedTargetList outSavedTargetList);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTargetProperty")]
        public static extern int CMMISDK_GetTargetProperty(int inInstrumentNo, ref CMMISDK_TargetProperty outTargetProperty);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTargetProtect")]
        public static extern int CMMISDK_GetTargetProtect(int inInstrumentNo, ref int outProtect);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTiltDetection")]
        public static extern int CMMISDK_GetTiltDetection(int inInstrumentNo, ref int outValue);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTintForUvAdjust")]
        public static extern int CMMISDK_GetTintForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex outTintData);
        /// <summary>
        /// Keyed by three by-value ints: tolerance type, observer/illuminant selector and tolerance
        /// id. GetToleranceForTarget and the two Set forms use the same key order and
        /// CMMISDK_ToleranceData type.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTolerance")]
        public static extern int CMMISDK_GetTolerance(int inInstrumentNo, int inToleranceType, int inObsIll, int inToleranceId, ref CMMISDK_ToleranceData outToleranceData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetToleranceForTarget")]
        public static extern int CMMISDK_GetToleranceForTarget(int inInstrumentNo, int inToleranceType, int inObsIll, int inToleranceId, ref CMMISDK_ToleranceData outToleranceData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetTriggerMode")]
        public static extern int CMMISDK_GetTriggerMode(int inInstrumentNo, ref int outTrigger);
        /// <summary>
        /// Fills an id struct and a data struct for the given data type. SetUserCalibrationData
        /// takes the same pair by reference as input.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetUserCalibrationData")]
        public static extern int CMMISDK_GetUserCalibrationData(int inInstrumentNo, int inDataType, ref CMMISDK_UserCalId outUuid, ref CMMISDK_Data outCalData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetUserCalibrationDate")]
        public static extern int CMMISDK_GetUserCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime outDate);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetUserCalibrationEnable")]
        public static extern int CMMISDK_GetUserCalibrationEnable(int inInstrumentNo, ref int outEnable);
        /// <summary>
        /// inNum selects which user equation is read. SetUserEquation uses the same numbering and
        /// struct type.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetUserEquation")]
        public static extern int CMMISDK_GetUserEquation(int inInstrumentNo, int inNum, ref CMMISDK_UserEquation outEquation);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetUserIlluminant")]
        public static extern int CMMISDK_GetUserIlluminant(int inInstrumentNo, ref CMMISDK_UserIlluminant outUserIlluminantData);
        /// <summary>
        /// The Multi form adds an inNum selector. The plain GetUserIlluminant takes no number and
        /// uses the same CMMISDK_UserIlluminant struct.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetUserIlluminantMulti")]
        public static extern int CMMISDK_GetUserIlluminantMulti(int inInstrumentNo, int inNum, ref CMMISDK_UserIlluminant outUserIlluminantData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetUserType")]
        public static extern int CMMISDK_GetUserType(int inInstrumentNo, ref int outUserType);
        /// <summary>
        /// GetUv and GetUvFilter are separate exports with identical parameter lists, so each reads
        /// its own setting. The setters SetUv and SetUvFilter likewise each pass one by-value int.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetUv")]
        public static extern int CMMISDK_GetUv(int inInstrumentNo, ref int outUv);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetUvFilter")]
        public static extern int CMMISDK_GetUvFilter(int inInstrumentNo, ref int outUv);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWakeOnCommunication")]
        public static extern int CMMISDK_GetWakeOnCommunication(int inInstrumentNo, ref int outWakeOn);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWarning")]
        public static extern int CMMISDK_GetWarning(int inInstrumentNo, ref int outWarningCode);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWarningLevel")]
        public static extern int CMMISDK_GetWarningLevel(int inInstrumentNo, ref int outLevel);
        /// <summary>
        /// The data type goes in by value. An int comes back through outNum along with the data
        /// struct. The setter, SetWhiteCalibrationData, takes a plate id as a by-value int instead
        /// of returning one.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWhiteCalibrationData")]
        public static extern int CMMISDK_GetWhiteCalibrationData(int inInstrumentNo, int inCalDataType, ref int outNum, ref CMMISDK_Data outCalData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWhiteCalibrationDate")]
        public static extern int CMMISDK_GetWhiteCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime outDateTime);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetWiForUvAdjust")]
        public static extern int CMMISDK_GetWiForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex outWiData);
        /// <summary>
        /// Unlike the other calibration date getters, this one takes an extra by-value int,
        /// inCalibration, before the date struct.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetZeroCalibrationDate")]
        public static extern int CMMISDK_GetZeroCalibrationDate(int inInstrumentNo, int inCalibration, ref CMMISDK_DateTime outDateTime);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_GetZeroCalibrationSkip")]
        public static extern int CMMISDK_GetZeroCalibrationSkip(int inInstrumentNo, ref int outSkip);
        /// <summary>
        /// Reports through a ref int. ClearTriggerData is the call in this class that takes the
        /// same instrument number with no other argument.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_IsTriggerData")]
        public static extern int CMMISDK_IsTriggerData(int inInstrumentNo, ref int outIsTriggerData);
        /// <summary>
        /// No data crosses the boundary besides the instrument number. SaveDefaultInfo has the same
        /// shape.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_LoadDefaultInfo")]
        public static extern int CMMISDK_LoadDefaultInfo(int inInstrumentNo);
        /// <summary>
        /// Takes no output argument. The GetLatestData calls retrieve data afterwards through their
        /// own structs.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_LoadLatestData")]
        public static extern int CMMISDK_LoadLatestData(int inInstrumentNo);
        /// <summary>
        /// The sample and target load calls take one number each. Target data also has
        /// SaveTargetInfo with the same parameter shape, while samples have no save entry point
        /// here.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_LoadSampleInfo")]
        public static extern int CMMISDK_LoadSampleInfo(int inInstrumentNo, int inSampleNumber);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_LoadTargetInfo")]
        public static extern int CMMISDK_LoadTargetInfo(int inInstrumentNo, int inTargetNumber);
        /// <summary>
        /// The timeout is passed unchanged as a 32-bit int. No unit conversion or bound happens in
        /// managed code, and the call does not return until native code returns.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_Measure")]
        public static extern int CMMISDK_Measure(int inInstrumentNo, int inTimeoutTimeMs);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_PerformGlossCalibration")]
        public static extern int CMMISDK_PerformGlossCalibration(int inInstrumentNo);
        /// <summary>
        /// Takes only the instrument number. PollingMeasurement writes its status through a ref
        /// int, so a caller can check progress by calling it repeatedly.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_PerformMeasurement")]
        public static extern int CMMISDK_PerformMeasurement(int inInstrumentNo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_PerformUserCalibration")]
        public static extern int CMMISDK_PerformUserCalibration(int inInstrumentNo);
        /// <summary>
        /// PerformUvAdjust and PerformUvAdjustUsingData have identical signatures, each taking one
        /// by-value condition int. They differ only in the export bound.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_PerformUvAdjust")]
        public static extern int CMMISDK_PerformUvAdjust(int inInstrumentNo, int inCond);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_PerformUvAdjustUsingData")]
        public static extern int CMMISDK_PerformUvAdjustUsingData(int inInstrumentNo, int inCond);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_PerformWhiteCalibration")]
        public static extern int CMMISDK_PerformWhiteCalibration(int inInstrumentNo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_PerformZeroCalibration")]
        public static extern int CMMISDK_PerformZeroCalibration(int inInstrumentNo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_PollingMeasurement")]
        public static extern int CMMISDK_PollingMeasurement(int inInstrumentNo, ref int outPollingStatus);
        /// <summary>
        /// Same parameter list as GetLatestDataColor. Both are kept as separate exports, so
        /// choosing between them changes which native routine runs, not how arguments are
        /// marshaled.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ReadLatestDataColor")]
        public static extern int CMMISDK_ReadLatestDataColor(int inInstrumentNo, int inDataType, ref CMMISDK_ColorCond outColorCond, ref CMMISDK_Data outData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ReadLatestDataEnv")]
        public static extern int CMMISDK_ReadLatestDataEnv(int inInstrumentNo, int inDataType, ref CMMISDK_EnvironmentalData outEnvData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ReadLatestDataSpec")]
        public static extern int CMMISDK_ReadLatestDataSpec(int inInstrumentNo, int inDataType, ref CMMISDK_Data outData);
        /// <summary>
        /// Takes only the instrument number. Whatever it resets lives on the native side, since
        /// this class holds no state of its own to clear.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_ResetSettingAndData")]
        public static extern int CMMISDK_ResetSettingAndData(int inInstrumentNo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SaveDefaultInfo")]
        public static extern int CMMISDK_SaveDefaultInfo(int inInstrumentNo);
        /// <summary>
        /// The target number is a by-value int in the same numbering as LoadTargetInfo and
        /// DeleteTargetData.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SaveTargetInfo")]
        public static extern int CMMISDK_SaveTargetInfo(int inInstrumentNo, int inTargetNumber);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetActiveGroup")]
        public static extern int CMMISDK_SetActiveGroup(int inInstrumentNo, ref CMMISDK_GroupList inGroupList);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetActiveTarget")]
        public static extern int CMMISDK_SetActiveTarget(int inInstrumentNo, int inNum);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetAdminPassword")]
        public static extern int CMMISDK_SetAdminPassword(int inInstrumentNo, ref CMMISDK_AdminPass inAdminPass);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetAnnualCalibration")]
        public static extern int CMMISDK_SetAnnualCalibration(int inInstrumentNo, int inAnnualCal);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetAutoAverageTimes")]
        public static extern int CMMISDK_SetAutoAverageTimes(int inInstrumentNo, int inAutoAverageTimes);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetAutoPrint")]
        public static extern int CMMISDK_SetAutoPrint(int inInstrumentNo, int inAutoPrint);
        /// <summary>
        /// The float is passed by value as 4 bytes. Example: SetAutoTarget(no, 1, 0.5f) sends the
        /// int 1 and the float 0.5 with no conversion, matching the pair GetAutoTarget returns.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetAutoTarget")]
        public static extern int CMMISDK_SetAutoTarget(int inInstrumentNo, int inEnable, float inThreshold);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetBrightness")]
        public static extern int CMMISDK_SetBrightness(int inInstrumentNo, int inBrightness);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCalibrationInterval")]
        public static extern int CMMISDK_SetCalibrationInterval(int inInstrumentNo, int inInterval);
        /// <summary>
        /// Unlike GetCoefForUvAdjust, the condition here is an input int, placed after area and
        /// data type. The coefficient struct is passed by reference for native code to read.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCoefForUvAdjust")]
        public static extern int CMMISDK_SetCoefForUvAdjust(int inInstrumentNo, int inMeasArea, int inDataType, int inCond, ref CMMISDK_UvAdjustCoef inCoef);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetColorSpace")]
        public static extern int CMMISDK_SetColorSpace(int inInstrumentNo, int inColorSpace);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCondSMC")]
        public static extern int CMMISDK_SetCondSMC(int inInstrumentNo, ref CMMISDK_CondSMC inCondSmc);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetCustomIndex")]
        public static extern int CMMISDK_SetCustomIndex(int inInstrumentNo, int inCustomNum, int inCustomItem);
        /// <summary>
        /// Both data structs are passed by reference as inputs. Full data comes before cut data,
        /// the same order GetDataForUvAdjust fills them.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetDataForUvAdjust")]
        public static extern int CMMISDK_SetDataForUvAdjust(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_Data inFullData, ref CMMISDK_Data inCutData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetDateFormat")]
        public static extern int CMMISDK_SetDateFormat(int inInstrumentNo, int inDateFormat);
        /// <summary>
        /// No matching getter exists in this class. The date structs returned by the calibration
        /// date getters have the same type.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetDateTime")]
        public static extern int CMMISDK_SetDateTime(int inInstrumentNo, ref CMMISDK_DateTime inDate);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetDirection")]
        public static extern int CMMISDK_SetDirection(int inInstrumentNo, int inDirection);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetDisplayType")]
        public static extern int CMMISDK_SetDisplayType(int inInstrumentNo, int inDisplayType);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetEachGanzForUvAdjust")]
        public static extern int CMMISDK_SetEachGanzForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustGG inGgData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetEachIsoBrightnessForUvAdjust")]
        public static extern int CMMISDK_SetEachIsoBrightnessForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex inIsoBData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetEachProfileForUvAdjust")]
        public static extern int CMMISDK_SetEachProfileForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_Data inProfileData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetEachTintForUvAdjust")]
        public static extern int CMMISDK_SetEachTintForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex inTintData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetEachWiForUvAdjust")]
        public static extern int CMMISDK_SetEachWiForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex inWiData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetEquation")]
        public static extern int CMMISDK_SetEquation(int inInstrumentNo, int inEquation);
        /// <summary>
        /// An enable flag passed as a plain int. SetPointerEnable takes two such flags in a single
        /// call.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetFinderEnable")]
        public static extern int CMMISDK_SetFinderEnable(int inInstrumentNo, int inEnableValue);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetGanzForUvAdjust")]
        public static extern int CMMISDK_SetGanzForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustGG inGgData);
        /// <summary>
        /// The double goes by value as 8 bytes, so no pointer is held after the call returns.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetGlossCalibrationData")]
        public static extern int CMMISDK_SetGlossCalibrationData(int inInstrumentNo, int inMeasArea, int inCalPlateId, double inCalData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetGroupName")]
        public static extern int CMMISDK_SetGroupName(int inInstrumentNo, int inGroupNum, ref CMMISDK_Group inGroupName);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetInstrumentMode")]
        public static extern int CMMISDK_SetInstrumentMode(int inInstrumentNo, int inMode);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetIsoBrightnessForUvAdjust")]
        public static extern int CMMISDK_SetIsoBrightnessForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex inIsoBData);
        /// <summary>
        /// The IntPtr carries image bytes into native code. The caller's buffer must hold valid
        /// data and stay allocated until the call returns, and it remains the caller's to free.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetJobImage")]
        public static extern int CMMISDK_SetJobImage(int inInstrumentNo, int inJobNum, int inImageNum, IntPtr inImage);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetJobInfo")]
        public static extern int CMMISDK_SetJobInfo(int inInstrumentNo, int inJobNum, ref CMMISDK_JobInfo inInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetJobStepForOperation")]
        public static extern int CMMISDK_SetJobStepForOperation(int inInstrumentNo, int inJobNum, int inStepNum, ref CMMISDK_JobStepOperation inStepInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetJobStepForResult")]
        public static extern int CMMISDK_SetJobStepForResult(int inInstrumentNo, int inJobNum, int inStepNum, ref CMMISDK_JobStepResult inStepInfo);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetLanguage")]
        public static extern int CMMISDK_SetLanguage(int inInstrumentNo, int inLanguage);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetManualAverageSaveMode")]
        public static extern int CMMISDK_SetManualAverageSaveMode(int inInstrumentNo, int inMode);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetManualAverageTimes")]
        public static extern int CMMISDK_SetManualAverageTimes(int inInstrumentNo, int inManualAverageTimes);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetMeasurementAngle")]
        public static extern int CMMISDK_SetMeasurementAngle(int inInstrumentNo, int inAngle);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetMeasurementArea")]
        public static extern int CMMISDK_SetMeasurementArea(int inInstrumentNo, int inMeasurementArea);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetMeasurementMode")]
        public static extern int CMMISDK_SetMeasurementMode(int inInstrumentNo, int inMeasurementMode);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetMeasurementType")]
        public static extern int CMMISDK_SetMeasurementType(int inInstrumentNo, int inMeasurementType);
        /// <summary>
        /// Writes all group names from one struct. SetGroupName writes a single name by group
        /// number.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetMultipleGroupName")]
        public static extern int CMMISDK_SetMultipleGroupName(int inInstrumentNo, ref CMMISDK_GroupAll inGroupNameAll);
        /// <summary>
        /// The selector comes first, then observer and illuminant, matching the order in which
        /// GetObserverAndIlluminant returns them.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetObserverAndIlluminant")]
        public static extern int CMMISDK_SetObserverAndIlluminant(int inInstrumentNo, int inObsIll, int inObserver, int inIlluminant);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetOutputMinus")]
        public static extern int CMMISDK_SetOutputMinus(int inInstrumentNo, int inOnOff);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetParametric")]
        public static extern int CMMISDK_SetParametric(int inInstrumentNo, int inToleranceType, int inParametricId, ref CMMISDK_ParametricCoef inParametricCoef);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetParametricForTarget")]
        public static extern int CMMISDK_SetParametricForTarget(int inInstrumentNo, int inToleranceType, int inParametricId, ref CMMISDK_ParametricCoef inParametricCoef);
        /// <summary>
        /// Two independent by-value flags, cal then frame, in one call. No getter for them exists
        /// here.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetPointerEnable")]
        public static extern int CMMISDK_SetPointerEnable(int inInstrumentNo, int inCalEnable, int inFrameEnable);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetPowerSaving")]
        public static extern int CMMISDK_SetPowerSaving(int inInstrumentNo, int inTime);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetProfileForUvAdjust")]
        public static extern int CMMISDK_SetProfileForUvAdjust(int inInstrumentNo, ref CMMISDK_Data inProfileData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSampleTemperatureEnable")]
        public static extern int CMMISDK_SetSampleTemperatureEnable(int inInstrumentNo, int inOnOff);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetScreenDirection")]
        public static extern int CMMISDK_SetScreenDirection(int inInstrumentNo, int inDirection);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSelectedTolerance")]
        public static extern int CMMISDK_SetSelectedTolerance(int inInstrumentNo, ref CMMISDK_ToleranceList inToleranceList);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSelectedToleranceForTarget")]
        public static extern int CMMISDK_SetSelectedToleranceForTarget(int inInstrumentNo, ref CMMISDK_ToleranceList inToleranceList);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSound")]
        public static extern int CMMISDK_SetSound(int inInstrumentNo, int inSound);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetSpecularComponent")]
        public static extern int CMMISDK_SetSpecularComponent(int inInstrumentNo, int inSpecularComponent);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTargetData")]
        public static extern int CMMISDK_SetTargetData(int inInstrumentNo, int inDataType, ref CMMISDK_Data inData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTargetDataColor")]
        public static extern int CMMISDK_SetTargetDataColor(int inInstrumentNo, int inDataId, int inObsIll, ref CMMISDK_ColorCond inColorCondition, ref CMMISDK_Data inColorData);
        /// <summary>
        /// The filter goes by value and the group list by reference, the reverse of
        /// GetTargetFilter, where both come back through pointers.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTargetFilter")]
        public static extern int CMMISDK_SetTargetFilter(int inInstrumentNo, int inFilter, ref CMMISDK_GroupList inGroup);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTargetProperty")]
        public static extern int CMMISDK_SetTargetProperty(int inInstrumentNo, ref CMMISDK_TargetProperty inProp);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTargetProtect")]
        public static extern int CMMISDK_SetTargetProtect(int inInstrumentNo, int inProtect);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTiltDetection")]
        public static extern int CMMISDK_SetTiltDetection(int inInstrumentNo, int inTilt);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTintForUvAdjust")]
        public static extern int CMMISDK_SetTintForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex inTintData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTolerance")]
        public static extern int CMMISDK_SetTolerance(int inInstrumentNo, int inToleranceType, int inObsIll, int inToleranceId, ref CMMISDK_ToleranceData inToleranceData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetToleranceForTarget")]
        public static extern int CMMISDK_SetToleranceForTarget(int inInstrumentNo, int inToleranceType, int inObsIll, int inToleranceId, ref CMMISDK_ToleranceData inToleranceData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetTriggerMode")]
        public static extern int CMMISDK_SetTriggerMode(int inInstrumentNo, int inTrigger);
        /// <summary>
        /// Both the id struct and the data struct are inputs passed by reference. The data type int
        /// selects which calibration data is written.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetUserCalibrationData")]
        public static extern int CMMISDK_SetUserCalibrationData(int inInstrumentNo, int inDataType, ref CMMISDK_UserCalId inUuid, ref CMMISDK_Data inCalData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetUserCalibrationEnable")]
        public static extern int CMMISDK_SetUserCalibrationEnable(int inInstrumentNo, int inCalEnable);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetUserEquation")]
        public static extern int CMMISDK_SetUserEquation(int inInstrumentNo, int inNum, ref CMMISDK_UserEquation inEquation);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetUserIlluminant")]
        public static extern int CMMISDK_SetUserIlluminant(int inInstrumentNo, ref CMMISDK_UserIlluminant inUserIlluminantData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetUserIlluminantMulti")]
        public static extern int CMMISDK_SetUserIlluminantMulti(int inInstrumentNo, int inNum, ref CMMISDK_UserIlluminant inUserIlluminantData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetUserType")]
        public static extern int CMMISDK_SetUserType(int inInstrumentNo, int inUserType);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetUv")]
        public static extern int CMMISDK_SetUv(int inInstrumentNo, int inUvCondition);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetUvFilter")]
        public static extern int CMMISDK_SetUvFilter(int inInstrumentNo, int inUv);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWakeOnCommunication")]
        public static extern int CMMISDK_SetWakeOnCommunication(int inInstrumentNo, int inEnable);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWarningLevel")]
        public static extern int CMMISDK_SetWarningLevel(int inInstrumentNo, int inLevel);
        /// <summary>
        /// Takes a plate id and a data struct. GetWhiteCalibrationData returns a different int,
        /// outNum, so the two are not a symmetric pair.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWhiteCalibrationData")]
        public static extern int CMMISDK_SetWhiteCalibrationData(int inInstrumentNo, int inDataType, int inCalPlateId, ref CMMISDK_Data inCalData);
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetWiForUvAdjust")]
        public static extern int CMMISDK_SetWiForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex inWiData);
        /// <summary>
        /// Setter for the value GetZeroCalibrationSkip returns through its ref int. It is the last
        /// binding in the class, and like the rest it returns the native status without checking
        /// it.
        /// </summary>
        [DllImport("CMMISDK_x86.dll", EntryPoint="CMMISDK_SetZeroCalibrationSkip")]
        public static extern int CMMISDK_SetZeroCalibrationSkip(int inInstrumentNo, int inSkip);
    }
}
