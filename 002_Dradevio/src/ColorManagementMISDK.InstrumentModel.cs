/*
 * Wraps CMMISDK_JIG_API calls that read instrument info, set and read the sleep auto-shutdown
 * setting and set offline mode, and maps measurement conditions to the DataId values each
 * instrument model produces. The methods that take a comPort first resolve it through
 * InstrumentNumberFromComPort. They call the SDK only when that yields a number, and otherwise
 * take their code from ErrorCodeFromComPort. Both paths end in ReturnMessageFromErrorCode, and a
 * caught exception becomes a ReturnMessage through ReturnMessageFromException.
 * ConnectedInstrumentNumbersElement pairs a port handle with an instrument number and its info,
 * and derives the InstrumentModel from the reported name, which MakeDataIdListFromMeasCondMode
 * branches on.
 */
using Dradevio.CMMISDK.API;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// 装置ファーム情報を取得します。
        /// </summary>
        /// <param name="comPort">複数台制御の場合のハンドル値</param>
        /// <returns>処理結果</returns>
        public ReturnMessage GetInstrumentInfoEx(out InstInfoEx info, int comPort = 0)
        {
            // The out parameter has to be assigned before any return. info stays null when the
            // port does not resolve, when the SDK code is not normal, or when an exception is
            // caught.
            info = null;
            try
            {
                int errorCode;
                // A null instrument number skips the SDK call entirely, and the else branch asks
                // ErrorCodeFromComPort for the code to report instead.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber != null)
                {

                    // The SDK fills the struct through ref. Its fields are read only after
                    // IsNormalCode accepts the code, and that check counts both 0 and 1 as
                    // success.
                    CMMISDK_InstrumentInfoEx infoEx = new CMMISDK_InstrumentInfoEx();
                    errorCode = CMMISDK_JIG_API.CMMISDK_GetInstrumentInfoEx(instrumentNumber.Value, ref infoEx);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Copies the filled struct into the public InstInfoEx. Version pads the
                        // minor part to two digits and the free part to four, so major 1, minor 2,
                        // free 35 gives "1.02.0035". The byte-array fields are turned into strings
                        // by StringFromByteArray.
                        info = new InstInfoEx
                        {
                            SerialNum = infoEx.SerialNo,
                            WaveLengthStart = infoEx.WaveLengthStart,
                            WaveLengthEnd = infoEx.WaveLengthEnd,
                            WaveLengthPitch = infoEx.WaveLengthPitch,
                            DataSize = infoEx.DataSize,
                            VariationCode = infoEx.VariationCode,
                            Version = $"{infoEx.VersionMajor}.{infoEx.VersionMinor:00}.{infoEx.VersionFree:0000}",
                            Name = StringFromByteArray(infoEx.InstrumentName),
                            ProductCode = StringFromByteArray(infoEx.ProductCode),
                            CustomCode = StringFromByteArray(infoEx.CustomCode),
                        };
                    }
                }
                else
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                // instrumentNumber is passed even when it is null, so ReturnMessageFromErrorCode
                // also sees the unresolved-port case.
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                // Any exception raised inside the try is returned to the caller as a ReturnMessage
                // instead of propagating.
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// スリープ時の自動シャットダウン機能を設定します。
        /// </summary>
        /// <param name="enable">ON/OFF</param>
        /// <param name="comPort">複数台制御の場合のハンドル値</param>
        /// <returns>処理結果</returns>
        public ReturnMessage SetShutdownEnable(OnOff enable, int comPort = 0)
        {
            try
            {
                int errorCode;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber != null)
                {
                    // The OnOff value reaches the SDK as its underlying int.
                    errorCode = CMMISDK_JIG_API.CMMISDK_SetShutdownEnable(instrumentNumber.Value, (int)enable);
                }
                else
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// enable is preset to OFF and stays OFF when the port does not resolve, the SDK code is
        /// not normal, or an exception is caught. Callers must check the ReturnMessage before
        /// relying on it.
        /// </summary>
        public ReturnMessage GetShutdownEnable(out OnOff enable, int comPort = 0)
        {
            enable = OnOff.OFF;
            try
            {
                int errorCode;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber != null)
                {
                    int enable_data = 0;
                    errorCode = CMMISDK_JIG_API.CMMISDK_GetShutdownEnable(instrumentNumber.Value, ref enable_data);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The SDK's int is converted by a plain cast, so the SDK's numbering has
                        // to line up with OnOff's underlying values.
                        enable = (OnOff)enable_data;
                    }
                }
                else
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// オフラインモードを設定します。
        /// </summary>
        /// <param name="offline">ON/OFF</param>
        /// <returns>処理結果</returns>
        public ReturnMessage SetOfflineMode(OnOff offline)
        {
            // Offline mode always targets instrument number 0. There is no comPort lookup and no
            // try/catch here, so an exception from the SDK call reaches the caller.
            int instrumentNumber = 0;
            int errorCode = CMMISDK_JIG_API.CMMISDK_SetOfflineMode(instrumentNumber, (int)offline);
            ErrorDefine.IsNormalCode(errorCode);
            return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
        }

        /// <summary>
        /// Signatures of SDK capability getters that fill a CMMISDK_Capability by ref. The second
        /// adds an int argument ahead of the struct.
        /// </summary>
        protected delegate int GetCapabilityDelegate(int instrumentNumber, ref CMMISDK_Capability capability);
        protected delegate int GetCapabilityWithNumDelegate(int instrumentNumber, int inNum, ref CMMISDK_Capability capability);

        /// <summary>
        /// Members take default values 0 through 12 in declaration order. Instrument names are
        /// matched to members by string in Model, not by these numbers.
        /// </summary>
        protected enum InstrumentModel
        {
            CM_25cG,
            CM_25d,
            CM_26dG,
            CM_26d,
            CM_23d,
            CM_17d,
            CM_16d,
            CM_M6,
            CM_36dG,
            CM_36d,
            CM_3630A,
            CM_3700APlus,
            CM_3700AUPlus,
        }

        /// <summary>
        /// Links a caller-side comPort handle to the SDK instrument number and the info struct read
        /// for that instrument.
        /// </summary>
        protected class ConnectedInstrumentNumbersElement
        {
            public int ComPort { get; set; }
            public int InstrumentNumber { get; set; }
            public CMMISDK_InstrumentInfo InstrumentInfo { get; set; }
            
            /// <summary>
            /// Recomputed on every read from InstrumentInfo.InstrumentName through the static
            /// StringFromByteArray. Matching is exact and case-sensitive, two different names map
            /// to CM_36dG, and any unlisted name returns null, so callers must handle a null model.
            /// </summary>
            public InstrumentModel? Model
            {
                get
                {
                    switch (StringFromByteArray(this.InstrumentInfo.InstrumentName))
                    {
                        case "CM-25cG":
                            return InstrumentModel.CM_25cG;
                        case "CM-25d":
                            return InstrumentModel.CM_25d;
                        case "CM-26dG":
                            return InstrumentModel.CM_26dG;
                        case "CM-26d":
                            return InstrumentModel.CM_26d;
                        case "CM-23d":
                            return InstrumentModel.CM_23d;
                        case "CM-17d":
                            return InstrumentModel.CM_17d;
                        case "CM-16d":
                            return InstrumentModel.CM_16d;
                        case "CM-M6":
                            return InstrumentModel.CM_M6;
                        case "CM-36dG":
                            return InstrumentModel.CM_36dG;
                        case "CM-36dGV":
                            return InstrumentModel.CM_36dG;
                        case "CM-36d":
                            return InstrumentModel.CM_36d;
                        case "CM-3630A":
                            return InstrumentModel.CM_3630A;
                        case "CM-3700A Plus":
                            return InstrumentModel.CM_3700APlus;
                        case "CM-3700A-U Plus":
                            return InstrumentModel.CM_3700AUPlus;
                        default:
                            return null;
                    }
                }
            }
        }

        /// <summary>
        /// An iterator, so nothing runs until the sequence is enumerated. Models with no branch
        /// here (CM_36dG, CM_36d, CM_3630A and both 3700 members) yield an empty sequence.
        /// Arguments a branch does not test are ignored; for example, only the CM_M6 branch reads
        /// direction and angle.
        /// </summary>
        protected IEnumerable<DataId> MakeDataIdListFromMeasCondMode(InstrumentModel instrumentModel, MeasCondMode mode, MeasCondScie scie, MeasCondUv uv, LightDirection direction, MeasAngle angle)
        {
            if (instrumentModel == InstrumentModel.CM_25cG)
            {
                // For this model only mode is examined. Gloss is yielded before spectral data, and
                // any other mode, opacity included, yields nothing.
                switch (mode)
                {
                    case MeasCondMode.MeasModeColorAndGloss:
                        yield return DataId.DATAID_GLOSS;
                        yield return DataId.DATAID_SPEC;
                        break;
                    case MeasCondMode.MeasModeGlossOnly:
                        yield return DataId.DATAID_GLOSS;
                        break;
                    case MeasCondMode.MeasModeColorOnly:
                        yield return DataId.DATAID_SPEC;
                        break;
                }
            }
            else if (instrumentModel == InstrumentModel.CM_26dG)
            {
                // Opacity yields the BACKWHITE then BACKBLACK pair and ends the sequence, so
                // neither gloss nor spectral ids follow.
                if (mode == MeasCondMode.MeasModeOpacity)
                {
                    yield return DataId.DATAID_BACKWHITE;
                    yield return DataId.DATAID_BACKBLACK;
                    yield break;
                }
                else if (mode == MeasCondMode.MeasModeGlossOnly || mode == MeasCondMode.MeasModeColorAndGloss)
                {
                    yield return DataId.DATAID_GLOSS;
                }

                // This is not an else branch, so color-and-gloss yields the gloss id from above
                // followed by spectral ids. For example, SC_SCI with a uv other than UV_100_CUT400
                // yields GLOSS then SPEC.
                if (mode == MeasCondMode.MeasModeColorOnly || mode == MeasCondMode.MeasModeColorAndGloss)
                {
                    switch (scie)
                    {
                        case MeasCondScie.SC_SCI:
                            // UV_100_CUT400 replaces SPEC (or SCE in the SC_SCE case) with the
                            // UVFULL then UVCUT pair. SC_SCIE ignores uv and yields SPEC then SCE.
                            if (uv == MeasCondUv.UV_100_CUT400)
                            {
                                yield return DataId.DATAID_UVFULL;
                                yield return DataId.DATAID_UVCUT;
                            }
                            else
                            {
                                yield return DataId.DATAID_SPEC;
                            }
                            break;
                        case MeasCondScie.SC_SCE:
                            if (uv == MeasCondUv.UV_100_CUT400)
                            {
                                yield return DataId.DATAID_UVFULL;
                                yield return DataId.DATAID_UVCUT;
                            }
                            else
                            {
                                yield return DataId.DATAID_SCE;
                            }
                            break;
                        case MeasCondScie.SC_SCIE:
                            yield return DataId.DATAID_SPEC;
                            yield return DataId.DATAID_SCE;
                            break;
                    }
                }
            }
            else if (instrumentModel == InstrumentModel.CM_25d || instrumentModel == InstrumentModel.CM_26d || instrumentModel == InstrumentModel.CM_23d  || instrumentModel == InstrumentModel.CM_17d || instrumentModel == InstrumentModel.CM_16d)
            {
                // Apart from opacity, these models never look at mode. SC_SCIE, for instance,
                // yields SPEC then SCE whatever mode is, and an unlisted scie value yields
                // nothing.
                if (mode == MeasCondMode.MeasModeOpacity)
                {
                    yield return DataId.DATAID_BACKWHITE;
                    yield return DataId.DATAID_BACKBLACK;
                    yield break;
                }

                switch (scie)
                {
                    case MeasCondScie.SC_SCI:
                        // Within this group, only CM_26d returns the UV pair. The other models
                        // yield SPEC here, or SCE in the SC_SCE case, even with UV_100_CUT400.
                        if (uv == MeasCondUv.UV_100_CUT400 && instrumentModel == InstrumentModel.CM_26d)
                        {
                            yield return DataId.DATAID_UVFULL;
                            yield return DataId.DATAID_UVCUT;
                        }
                        else
                        {
                            yield return DataId.DATAID_SPEC;
                        }
                        break;
                    case MeasCondScie.SC_SCE:
                        if (uv == MeasCondUv.UV_100_CUT400 && instrumentModel == InstrumentModel.CM_26d)
                        {
                            yield return DataId.DATAID_UVFULL;
                            yield return DataId.DATAID_UVCUT;
                        }
                        else
                        {
                            yield return DataId.DATAID_SCE;
                        }
                        break;
                    case MeasCondScie.SC_SCIE:
                        yield return DataId.DATAID_SPEC;
                        yield return DataId.DATAID_SCE;
                        break;
                }
            }
            else if (instrumentModel == InstrumentModel.CM_M6)
            {
                // Each light direction has a first DataId, and the id for its i-th angle is that
                // id plus i. This relies on a direction's angle ids being consecutive in DataId.
                var arr = new[]
                {
                    new { LightDirection = LightDirection.LDIRECTION_L, DataIdStart = DataId.DATAID_GLOSS },
                    new { LightDirection = LightDirection.LDIRECTION_R, DataIdStart = DataId.DATAID_UVCUT },
                    new { LightDirection = LightDirection.LDIRECTION_DP, DataIdStart = DataId.DATAID_DP_ANGLE_M15 },
                };
                // GetEnumValues returns MeasAngle members sorted by value, so index i is a
                // member's position in that order.
                var angles = typeof(MeasAngle).GetEnumValues().Cast<MeasAngle>().ToArray();
                foreach (var pair in arr)
                {
                    // direction is tested as a bit set. Directions are always visited in the order
                    // L, R, DP, whatever order the caller's flags were combined in.
                    if ((direction & pair.LightDirection) == 0)
                    {
                        continue;
                    }
                    // The range stops at angles.Length - 2, so the last MeasAngle member in value
                    // order is never tested on its own.
                    foreach (var i in Enumerable.Range(0, angles.Length - 1))
                    {
                        if ((angle & angles[i]) == 0)
                        {
                            continue;
                        }
                        // Example: with only LDIRECTION_L set and angle holding angles[0] and
                        // angles[2], this yields DATAID_GLOSS + 0 and then DATAID_GLOSS + 2. A
                        // MeasAngle member whose value is 0 can never pass the bit test above.
                        yield return pair.DataIdStart + i;
                    }
                }
            }
        }
    }
}
