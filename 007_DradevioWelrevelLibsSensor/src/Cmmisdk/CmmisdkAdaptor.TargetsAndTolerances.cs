/*
 * Wraps the CMMISDK native calls that handle target tolerances, saved targets, observer and
 * illuminant pairs, finder and measurement images, calibration data and device metrics for the
 * instrument held in _instrumentNo. Each method follows the same path: enum arguments are cast to
 * int, the SDK call fills locals passed by ref, and the raw return code goes to
 * ThrowExceptionIfCommandIsFailed. Only then are out parameters filled and the code returned cast
 * to ResultCodeEnum. Some calls depend on order: SetTargetData clears, fills and then saves target
 * info, and GetToleranceForTarget loads a saved target before it reads from it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Management;
using System.IO.Ports;

#endregion

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    public partial class CmmisdkAdaptor : IDisposable
    {
        public CmmisdkAdaptor.ResultCodeEnum SetSelectedToleranceForTarget(
            CMMISDK_ToleranceList toleranceList)
        {
            // The SDK takes the list by ref, so it reads from this method's parameter rather than
            // from any variable of the caller.
            int ret = CMMISDK_API.CMMISDK_SetSelectedToleranceForTarget(this._instrumentNo, ref toleranceList);
            // The code is checked before it is cast and returned, and every method in this class
            // uses this check-then-cast pattern. The integer argument is passed to the check as
            // given.
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1304);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetSelectedToleranceForTarget(out CMMISDK_ToleranceList toleranceList)
        {
            // The out parameter is created first so that a valid instance goes to the SDK by ref;
            // the SDK writes the selected tolerances into it.
            toleranceList = new CMMISDK_ToleranceList();
            int ret = CMMISDK_API.CMMISDK_GetSelectedToleranceForTarget(this._instrumentNo, ref toleranceList);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1317);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetSavedTargetList(out CMMISDK_SavedTargetList savedList)
        {
            // The list is filled through a local and copied to the out parameter only after the
            // failure check has run.
            CMMISDK_SavedTargetList savedTargetList = new CMMISDK_SavedTargetList();
            int ret = CMMISDK_API.CMMISDK_GetSavedTargetList(this._instrumentNo, ref savedTargetList);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1332);
            savedList = savedTargetList;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum SetTargetData(
            int targetNumber,
            CMMISDK_TargetPropertyAll property,
            List<_CMMISDK_DataType> dataTypeList,
            List<CMMISDK_Data> dataList)
        {
            // The steps have to run in this order: clearing the working target info drops values
            // from any earlier target, then the property, then each data item, and only then the
            // save. If a step throws, the later steps never run and nothing is saved, but the
            // instrument's working target info stays cleared or partly filled.
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_ClearTargetInfo(this._instrumentNo), nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1355);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(CMMISDK_JIG_API.CMMISDK_SetTargetPropertyAll(this._instrumentNo, ref property), nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1358);
            // Both lists are read by the same index and the loop count comes from dataTypeList, so
            // dataList must hold at least as many items. For example, two data types send
            // dataList[0] and dataList[1] and ignore any third entry. If dataList is shorter, the
            // indexer throws. With empty lists the target is saved with only its property.
            for (int index = 0; index < dataTypeList.Count; ++index)
            {
                // The item is copied into a local because the SDK call needs a ref, and a List
                // indexer result cannot be passed by ref.
                CMMISDK_Data data = dataList[index];
                CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_SetTargetData(this._instrumentNo, (int)dataTypeList[index], ref data), nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1364);
            }
            // targetNumber is used only here, as the slot the filled working info is saved under.
            int ret = CMMISDK_API.CMMISDK_SaveTargetInfo(this._instrumentNo, targetNumber);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1368);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        /// <summary>
        /// Answers from the saved target list, not by loading the target. The SDK return code is
        /// still checked and returned, so a failed list query throws instead of reporting that the
        /// target is missing.
        /// </summary>
        public CmmisdkAdaptor.ResultCodeEnum ExistsTargetData(int targetNumber, out bool isExists)
        {
            bool exists = false;
            CMMISDK_SavedTargetList savedTargetList = new CMMISDK_SavedTargetList();
            int ret = CMMISDK_API.CMMISDK_GetSavedTargetList(this._instrumentNo, ref savedTargetList);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1384);
            // A linear scan that stops at the first match, so duplicate entries in the list do not
            // change the result. With no match, isExists stays false.
            foreach (int savedTargetNumber in savedTargetList.list)
            {
                if (savedTargetNumber == targetNumber)
                {
                    exists = true;
                    break;
                }
            }
            isExists = exists;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetToleranceForTarget(
            int targetNumber,
            _CMMISDK_ToleranceType toleranceType,
            int obsIll,
            _CMMISDK_ToleranceId toleranceId,
            out CMMISDK_ToleranceData toleranceData)
        {
            // Loading the target replaces the instrument's working target info with the saved one,
            // so later target-level calls on this instrument see this target until something else
            // is loaded. A load failure stops the method before the tolerance query.
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(CMMISDK_API.CMMISDK_LoadTargetInfo(this._instrumentNo, targetNumber), nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1418);
            CMMISDK_ToleranceData tmpToleranceData = new CMMISDK_ToleranceData();
            // toleranceType and toleranceId reach the SDK as their integer enum values, and obsIll
            // is passed through unchanged.
            int ret = CMMISDK_API.CMMISDK_GetToleranceForTarget(this._instrumentNo, (int)toleranceType, obsIll, (int)toleranceId, ref tmpToleranceData);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1422);
            toleranceData = tmpToleranceData;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum SetParametricForTarget(
            _CMMISDK_ToleranceType toleranceType,
            _CMMISDK_ParametricId parametricId,
            CMMISDK_ParametricCoef parametricCoef)
        {
            // Writes one parametric coefficient set for the target, picked by the tolerance type
            // and parameter id pair. GetParametricForTarget reads the same pair back.
            int ret = CMMISDK_API.CMMISDK_SetParametricForTarget(this._instrumentNo, (int)toleranceType, (int)parametricId, ref parametricCoef);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1441);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetParametricForTarget(
            _CMMISDK_ToleranceType toleranceType,
            _CMMISDK_ParametricId parametricId,
            out CMMISDK_ParametricCoef parametricCoef)
        {
            // Mirrors SetParametricForTarget: the same type and id pair selects which coefficients
            // the SDK writes into the out struct.
            parametricCoef = new CMMISDK_ParametricCoef();
            int ret = CMMISDK_API.CMMISDK_GetParametricForTarget(this._instrumentNo, (int)toleranceType, (int)parametricId, ref parametricCoef);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1459);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum SetObserverAndIlluminant(
            int obsIll,
            _CMMISDK_Observer observer,
            _CMMISDK_Illuminant illuminant)
        {
            // obsIll picks which observer and illuminant slot is written. GetObserverAndIlluminant
            // reads a slot back by the same index.
            int ret = CMMISDK_API.CMMISDK_SetObserverAndIlluminant(this._instrumentNo, obsIll, (int)observer, (int)illuminant);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1477);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetObserverAndIlluminant(
            int obsIll,
            out _CMMISDK_Observer observer,
            out _CMMISDK_Illuminant illuminant)
        {
            // The out parameters are set before the call because their int values seed the ref
            // arguments, so the SDK receives OBS_02 and ILL_NONE as starting values.
            observer = _CMMISDK_Observer.OBS_02;
            illuminant = _CMMISDK_Illuminant.ILL_NONE;
            int lObserver = (int)observer;
            int lIlluminant = (int)illuminant;
            int ret = CMMISDK_API.CMMISDK_GetObserverAndIlluminant(this._instrumentNo, obsIll, ref lObserver, ref lIlluminant);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1499);
            // The SDK's integers are cast back without range checks, so a number with no named
            // member still comes out as an enum value.
            observer = (_CMMISDK_Observer)lObserver;
            illuminant = (_CMMISDK_Illuminant)lIlluminant;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum LoadDefaultInfo()
        {
            // Resets the instrument's information through the SDK. Like the other calls here, it
            // acts only on the instrument in _instrumentNo.
            int ret = CMMISDK_API.CMMISDK_LoadDefaultInfo(this._instrumentNo);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1512);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetTolerance(
            _CMMISDK_ToleranceType toleranceType,
            int obsIll,
            _CMMISDK_ToleranceId toleranceId,
            out CMMISDK_ToleranceData toleranceData)
        {
            // Unlike GetToleranceForTarget, this reads without loading any target first, so it
            // uses whatever info the SDK currently holds.
            toleranceData = new CMMISDK_ToleranceData();
            int ret = CMMISDK_API.CMMISDK_GetTolerance(this._instrumentNo, (int)toleranceType, obsIll, (int)toleranceId, ref toleranceData);
            try
            {
                // The check sits in a try only so the failing request can be logged. The bare
                // throw rethrows the same exception with its stack trace intact.
                CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1536);
            }
            catch (Exception)
            {
                // The message joins the tolerance type name, the obsIll number and the tolerance
                // id name with no separator between them.
                TheLogger.Error(toleranceType.ToString() + obsIll + toleranceId, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1540);
                throw;
            }
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetSelectedTolerance(
            out CMMISDK_ToleranceList toleranceList)
        {
            // This is the non-target counterpart of GetSelectedToleranceForTarget and fills the
            // out list the same way.
            toleranceList = new CMMISDK_ToleranceList();
            int ret = CMMISDK_API.CMMISDK_GetSelectedTolerance(this._instrumentNo, ref toleranceList);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1555);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetParametric(
            _CMMISDK_ToleranceType toleranceType,
            _CMMISDK_ParametricId parametricId,
            out CMMISDK_ParametricCoef parametricCoef)
        {
            parametricCoef = new CMMISDK_ParametricCoef();
            // Reads coefficients without a target prefix, keyed by the same type and id pair used
            // by GetParametricForTarget.
            int ret = CMMISDK_API.CMMISDK_GetParametric(this._instrumentNo, (int)toleranceType, (int)parametricId, ref parametricCoef);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1573);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetColorSpace(
            out _CMMISDK_ColorSpace colorSpace)
        {
            // The local starts at zero and the SDK overwrites it; after the check it is cast
            // straight to the enum.
            int tmpColorSpace = 0;
            int ret = CMMISDK_API.CMMISDK_GetColorSpace(this._instrumentNo, ref tmpColorSpace);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1586);
            colorSpace = (_CMMISDK_ColorSpace)tmpColorSpace;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetEquation(out _CMMISDK_Equation equation)
        {
            // Same pattern as GetColorSpace: an int filled by ref, checked, then cast to the
            // equation enum.
            int tmpEquation = 0;
            int ret = CMMISDK_API.CMMISDK_GetEquation(this._instrumentNo, ref tmpEquation);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1600);
            equation = (_CMMISDK_Equation)tmpEquation;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetCustomIndex(
            int number,
            out _CMMISDK_CustomIndex customIndex)
        {
            // CUSTOM_NONE is assigned first but replaced by the SDK's value once the check has
            // run. The ref seed passed to the SDK is 0, not CUSTOM_NONE.
            customIndex = _CMMISDK_CustomIndex.CUSTOM_NONE;
            int tmpCustomIndex = 0;
            // number selects which custom index entry the SDK reports.
            int ret = CMMISDK_API.CMMISDK_GetCustomIndex(this._instrumentNo, number, ref tmpCustomIndex);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1616);
            customIndex = (_CMMISDK_CustomIndex)tmpCustomIndex;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetWaringLevel(out int level)
        {
            int tmpLevel = 0;
            // Reads the instrument's warning level as a plain int, with no range applied here.
            // SetWaringLevel writes the same setting.
            int ret = CMMISDK_API.CMMISDK_GetWarningLevel(this._instrumentNo, ref tmpLevel);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1630);
            level = tmpLevel;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum SetWaringLevel(int level)
        {
            int ret = CMMISDK_API.CMMISDK_SetWarningLevel(this._instrumentNo, level);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1643);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetSDKVersion(out CMMISDK_Version version)
        {
            version = new CMMISDK_Version();
            // The version query takes no instrument number, so it reports the SDK itself whatever
            // _instrumentNo holds.
            int ret = CMMISDK_API.CMMISDK_GetSDKVersion(ref version);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1656);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public virtual CmmisdkAdaptor.ResultCodeEnum SetFinderEnable(_CMMISDK_OnOff enableValue)
        {
            // The enable value is passed to the SDK as its integer enum value.
            int ret = CMMISDK_API.CMMISDK_SetFinderEnable(this._instrumentNo, (int)enableValue);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1670);
            // The local finder status is updated only after the SDK call and its check, so a
            // failure that the check turns into an exception leaves the recorded status as it was.
            this.SetFinderStatus(enableValue);

            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public virtual CmmisdkAdaptor.ResultCodeEnum GetFinderImage(out CMMISDK_FinderImage finderImage)
        {
            finderImage = new CMMISDK_FinderImage();
            // The SDK writes through a raw pointer, so the struct is staged in unmanaged memory
            // sized to its marshalled layout.
            IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CMMISDK_FinderImage)));
            // The false argument fits here because the buffer is freshly allocated and has no
            // earlier contents to release.
            Marshal.StructureToPtr(finderImage, buffer, false);
            int ret;
            try
            {
                ret = CMMISDK_API.CMMISDK_GetFinderImage(this._instrumentNo, buffer);
                CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1691);
                // The image is copied back into a managed struct only after the check, so a
                // failure leaves the default struct in the out parameter while the exception
                // propagates.
                finderImage = (CMMISDK_FinderImage)Marshal.PtrToStructure(buffer, typeof(CMMISDK_FinderImage));
            }
            finally
            {
                // The finally block frees the unmanaged buffer on both paths, including when the
                // check throws.
                Marshal.FreeHGlobal(buffer);
            }
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetDetectedMask(out _CMMISDK_MeasArea outArea)
        {
            int tmpOutArea = 0;
            // The SDK reports the detected area as an int, which is cast to the measurement area
            // enum after the check.
            int ret = CMMISDK_API.CMMISDK_GetDetectedMask(this._instrumentNo, ref tmpOutArea);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1713);
            outArea = (_CMMISDK_MeasArea)tmpOutArea;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum CheckTargetDuplication(
            int targetNo,
            byte[] uuidByteArray,
            out bool isUuidDuplication)
        {
            // The byte array is placed in the struct as given, with no length check here.
            CMMISDK_Uuid uuid = new CMMISDK_Uuid() { uuid = uuidByteArray };
            isUuidDuplication = false;
            int ret = CMMISDK_JIG_API.CMMISDK_CheckTargetDuplication(this._instrumentNo, targetNo, ref uuid);
            // The duplicate-UUID error code is treated as an answer, not a failure: it sets the
            // flag, skips the check and is returned as the result code. Every other code goes
            // through the usual check.
            if (ret == (int)_error_km.KmErUuid)
            {
                isUuidDuplication = true;
            }
            else
            {
                CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1739);
            }
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetMetrics(
            _CMMISDK_MetricsId metricsId,
            out int outValue)
        {
            // The SDK fills an unsigned value. In the default unchecked context, the cast below
            // wraps values above int.MaxValue to negatives, so 4294967295 becomes -1.
            uint tmpOutValue = 0;
            int ret = CMMISDK_JIG_API.CMMISDK_GetMetrics(this._instrumentNo, (int)metricsId, ref tmpOutValue);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1755);
            outValue = (int)tmpOutValue;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetAnnualCalibration(
          out bool outValue)
        {
            int tmpOutValue = 0;
            int ret = CMMISDK_API.CMMISDK_GetAnnualCalibration(this._instrumentNo, ref tmpOutValue);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1770);
            // Only the exact value 1 means true; 0, 2 or -1 all give false.
            outValue = tmpOutValue == 1;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetAnnualCalibrationDate(
            out DateTime annualCalibrationDate)
        {
            CMMISDK_DateTime cmmisdkDateTime = new CMMISDK_DateTime();
            int ret = CMMISDK_JIG_API.CMMISDK_GetAnnualCalibrationDate(this._instrumentNo, ref cmmisdkDateTime);
            // The return code is checked before the date conversion, so an SDK failure is never
            // hidden by the fallback below.
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1784);
            try
            {
                // The DateTime constructor throws when a field is out of range, for example month
                // 0 or day 31 in April. The catch then turns any such value into
                // DateTime.MinValue.
                annualCalibrationDate = new DateTime(cmmisdkDateTime.year, cmmisdkDateTime.month, cmmisdkDateTime.day, cmmisdkDateTime.hour, cmmisdkDateTime.minute, cmmisdkDateTime.second);
            }
            catch
            {
                annualCalibrationDate = DateTime.MinValue;
            }
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetAnnualCalibrationInterval(
            out int annualCalibrationInterval)
        {
            int outValue = 0;
            // The interval is passed through as the SDK's raw integer, with no unit or range
            // applied here.
            int ret = CMMISDK_JIG_API.CMMISDK_GetAnnualCalibrationInterval(this._instrumentNo, ref outValue);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1807);
            annualCalibrationInterval = outValue;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public virtual CmmisdkAdaptor.ResultCodeEnum GetMeasurementImage(
            out CMMISDK_FinderImage measurementImage)
        {
            // Uses the same buffer staging as GetFinderImage and the same struct type. Only the
            // SDK call that fills the buffer differs.
            measurementImage = new CMMISDK_FinderImage();
            IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CMMISDK_FinderImage)));
            Marshal.StructureToPtr(measurementImage, buffer, false);
            int ret;
            try
            {
                ret = CMMISDK_API.CMMISDK_GetMeasurementImage(this._instrumentNo, buffer);
                CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1823);
                measurementImage = (CMMISDK_FinderImage)Marshal.PtrToStructure(buffer, typeof(CMMISDK_FinderImage));
            }
            finally
            {
                // The buffer is freed on both the success and the exception path.
                Marshal.FreeHGlobal(buffer);
            }
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum SetWhiteCalibrationData(
            _CMMISDK_CalDataType dataType,
            int calPlateId,
            CMMISDK_Data calData)
        {
            // dataType and calPlateId choose what the white calibration values are stored as.
            // GetWhiteCalibrationData returns the plate id together with the data.
            int ret = CMMISDK_API.CMMISDK_SetWhiteCalibrationData(this._instrumentNo, (int)dataType, calPlateId, ref calData);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1845);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetWhiteCalibrationData(
            _CMMISDK_CalDataType calDataType,
            out int calPlateId,
            out CMMISDK_Data outCalData)
        {
            int tmpCalPlateId = 0;
            CMMISDK_Data calData = new CMMISDK_Data();
            // Both ref locals start at zero or default and are copied to the out parameters only
            // after the check.
            int ret = CMMISDK_API.CMMISDK_GetWhiteCalibrationData(this._instrumentNo, (int)calDataType, ref tmpCalPlateId, ref calData);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1862);
            calPlateId = tmpCalPlateId;
            outCalData = calData;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum SetGlossCalibrationData(
          _CMMISDK_MeasArea measArea,
          int calPlateId,
          double calData)
        {
            // Gloss calibration is keyed by measurement area, not by a data type, and the value is
            // a single double rather than a data struct.
            int ret = CMMISDK_API.CMMISDK_SetGlossCalibrationData(this._instrumentNo, (int)measArea, calPlateId, calData);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1878);
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }

        public CmmisdkAdaptor.ResultCodeEnum GetGlossCalibrationData(
            _CMMISDK_MeasArea measArea,
            out int calPlateId,
            out double outCalData)
        {
            int tmpCalPlateId = 0;
            double tmpOutCalData = 0.0;
            // Reads back the plate id and value stored for this measurement area, the counterpart
            // of SetGlossCalibrationData.
            int ret = CMMISDK_API.CMMISDK_GetGlossCalibrationData(this._instrumentNo, (int)measArea, ref tmpCalPlateId, ref tmpOutCalData);
            CmmisdkAdaptor.ThrowExceptionIfCommandIsFailed(ret, nameof(CmmisdkAdaptor), nameof(CmmisdkAdaptor), 1895);
            calPlateId = tmpCalPlateId;
            outCalData = tmpOutCalData;
            return (CmmisdkAdaptor.ResultCodeEnum)ret;
        }
    }
}
