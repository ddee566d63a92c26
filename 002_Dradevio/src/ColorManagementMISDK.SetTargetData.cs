/* @file API_ula.cs
 */

using System;
using System.Collections.Generic;
using System.Linq;
#pragma warning disable CS1591
namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Maps a caller-side DataType to the SDK data type for the instrument at instrumentNumber,
        /// or returns null when the model cannot be resolved or has no mapping for that data type.
        /// The result depends on the model as well as the data type, so one DataType can map
        /// differently, or not at all, across models. Only the CM_M6 branch uses the direction
        /// argument; every other model ignores it.
        /// </summary>
        protected CMMISDK.API._CMMISDK_DataType? ToApiDataType(int instrumentNumber, DataType dataType, IrradiationDirection direction)
        {
            // A null model, or a model with no case below, falls through to the final return null,
            // so the caller sees the same null as for an unsupported data type.
            if (InstrumentModelFromInstrumentNumber(instrumentNumber) is InstrumentModel instrumentModel)
            {
                switch (instrumentModel)
                {
                    case InstrumentModel.CM_25cG:
                        // The CM_25cG accepts only NO_PARAM, which maps to DATATYPE_SPEC. Any
                        // other data type gives null; the explicit nullable cast lets both
                        // branches of the conditional share one type.
                        return dataType == DataType.NO_PARAM ? CMMISDK.API._CMMISDK_DataType.DATATYPE_SPEC : (CMMISDK.API._CMMISDK_DataType?)null;
                    case InstrumentModel.CM_M6:
                        // The CM_M6 mapping also depends on the irradiation direction, so it goes
                        // to a separate helper, and that helper's result is returned unchanged.
                        return ToApiDataTypeM6(dataType, direction);
                    case InstrumentModel.CM_25d:
                    case InstrumentModel.CM_26dG:
                    case InstrumentModel.CM_26d:
                    case InstrumentModel.CM_23d:
                    case InstrumentModel.CM_17d:
                    case InstrumentModel.CM_16d:
                        // These six models share one table: SCI/SCE, the UV variants carried by
                        // the SC_ and ANGLE_ values, back white/black and UV full/cut. Every other
                        // DataType, ANGLE_110 included, returns null.
                        switch (dataType)
                        {
                            case DataType.SC_SCI:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SPEC;
                            case DataType.SC_SCE:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE;
                            case DataType.SC_SCI_UVFULL:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCI_UVFULL;
                            case DataType.ANGLE_M15:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE_UVFULL;
                            case DataType.ANGLE_15:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCI_UVCUT;
                            case DataType.ANGLE_25:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE_UVCUT;
                            case DataType.ANGLE_45:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCI_UVADJ;
                            case DataType.ANGLE_75:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE_UVADJ;
                            case DataType.DATATYPE_BACKWHITE:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_BACKWHITE;
                            case DataType.DATATYPE_BACKBLACK:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_BACKBLACK;
                            case DataType.DATATYPE_UVFULL:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_UVFULL;
                            case DataType.DATATYPE_UVCUT:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_UVCUT;
                            default:
                                return null;
                        }
                    case InstrumentModel.CM_36dG:
                        // Same table as the group above, except that ANGLE_110 maps to
                        // DATATYPE_TRA and the back white/black and UV full/cut entries are not
                        // accepted.
                        switch (dataType)
                        {
                            case DataType.SC_SCI:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SPEC;
                            case DataType.SC_SCE:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE;
                            case DataType.SC_SCI_UVFULL:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCI_UVFULL;
                            case DataType.ANGLE_M15:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE_UVFULL;
                            case DataType.ANGLE_15:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCI_UVCUT;
                            case DataType.ANGLE_25:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE_UVCUT;
                            case DataType.ANGLE_45:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCI_UVADJ;
                            case DataType.ANGLE_75:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE_UVADJ;
                            case DataType.ANGLE_110:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_TRA;
                            default:
                                return null;
                        }
                    case InstrumentModel.CM_36d:
                        // The CM_36d accepts only SCI and SCE here.
                        switch (dataType)
                        {
                            case DataType.SC_SCI:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SPEC;
                            case DataType.SC_SCE:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE;
                            default:
                                return null;
                        }
                    case InstrumentModel.CM_3630A:
                        // The CM_3630A uses NO_PARAM rather than SC_SCI for DATATYPE_SPEC, and
                        // accepts only three of the UV types besides it.
                        switch (dataType)
                        {
                            case DataType.NO_PARAM:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SPEC;
                            case DataType.SC_SCI_UVFULL:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCI_UVFULL;
                            case DataType.ANGLE_15:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCI_UVCUT;
                            case DataType.ANGLE_45:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCI_UVADJ;
                            default:
                                return null;
                        }
                    case InstrumentModel.CM_3700APlus:
                        // The CM_3700APlus adds transmittance through ANGLE_110, plus sample and
                        // environment temperature types.
                        switch (dataType)
                        {
                            case DataType.SC_SCI:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SPEC;
                            case DataType.SC_SCE:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE;
                            case DataType.ANGLE_110:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_TRA;
                            case DataType.DATATYPE_TEMP_SAMPLE:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_TEMP_SAMPLE;
                            case DataType.DATATYPE_TEMP_ENVIRONMENT:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_TEMP_ENVIRONMENT;
                            default:
                                return null;
                        }
                    case InstrumentModel.CM_3700AUPlus:
                        // The CM_3700AUPlus accepts only SCI, SCE and environment temperature;
                        // sample temperature gives null here.
                        switch (dataType)
                        {
                            case DataType.SC_SCI:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SPEC;
                            case DataType.SC_SCE:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_SCE;
                            case DataType.DATATYPE_TEMP_ENVIRONMENT:
                                return CMMISDK.API._CMMISDK_DataType.DATATYPE_TEMP_ENVIRONMENT;
                            default:
                                return null;
                        }
                    default:
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// Set target values
        /// </summary>
        /// <param name="num">Target number.</param>
        /// <param name="target">Target values</param>
        /// <param name="comPort">Connecting port identifier.</param>
        /// <returns>Result of the operation</returns>
        public ReturnMessage SetTargetData(int num, TargetData target, int comPort = 0)
        {
            // Any exception raised below, including one from the SDK calls, becomes a
            // ReturnMessage through ReturnMessageFromException instead of leaving this method.
            try
            {
                // When no instrument is registered for comPort, control skips to the final return,
                // which reports the port's own error code.
                if (InstrumentNumberFromComPort(comPort) is int instrumentNumber)
                {
                    // This overload serves only the CM_25cG and CM_M6. Any other model, or an
                    // unresolved one, gets KmErCannotCommand at the end of this block.
                    if (InstrumentModelFromInstrumentNumber(instrumentNumber) is InstrumentModel model && (model == InstrumentModel.CM_25cG || model == InstrumentModel.CM_M6))
                    {
                        // The date is sent as six ints, year to second. The group list and name
                        // are converted with sizes 5 and 64, mode and area are cast from their
                        // enums, and data_attr is fixed at 0 so the target holds spectral data,
                        // not color values.
                        var prop = new CMMISDK.API.CMMISDK_TargetProperty
                        {
                            date = new int[] { target.Date.Year, target.Date.Month, target.Date.Day, target.Date.Hour, target.Date.Minute, target.Date.Second },
                            group_list = ArrayFromList(target.Group, 5),
                            name = ByteArrayFromString(target.Name, 64, true),
                            meas_mode = (int)target.Mode,
                            meas_area = (int)target.Area,
                            data_attr = 0,
                            warning_level = 80,
                            meas_scie = -1,
                            meas_uv = -1,
                        };
                        // The CM_25cG sets angle to -1 and light direction to 0. The CM_M6 branch
                        // sets the angle to 63 and then builds meas_ldirection from the directions
                        // present in target.Data.
                        if (model == InstrumentModel.CM_25cG)
                        {
                            prop.meas_angle = -1;
                            prop.meas_ldirection = 0;
                        }
                        else
                        {
                            prop.meas_angle = 63;
                            prop.meas_ldirection = 0;
                            // Each direction found in target.Data sets its own bit in
                            // meas_ldirection: left 0x01, right 0x02, average 0x04. check_property
                            // later reads these same bits to decide which data ids it accepts.
                            if (target.Data.TryGetValue(IrradiationDirection.LEFT_DIRECTION, out var leftDirectionData))
                            {
                                prop.meas_ldirection |= 0x01;
                                // Each direction present must carry exactly six entries, one per
                                // data type that ToApiDataTypesM6 returns for it in the write loop
                                // below. Any other count is rejected before the instrument is
                                // touched.
                                if (leftDirectionData.Count != 6)
                                {
                                    return ReturnMessageFromErrorCode(ErrorDefine.KmErInvalidParameter, instrumentNumber);
                                }
                            }
                            if (target.Data.TryGetValue(IrradiationDirection.RIGHT_DIRECTION, out var rightDirectionData))
                            {
                                prop.meas_ldirection |= 0x02;
                                if (rightDirectionData.Count != 6)
                                {
                                    return ReturnMessageFromErrorCode(ErrorDefine.KmErInvalidParameter, instrumentNumber);
                                }
                            }
                            if (target.Data.TryGetValue(IrradiationDirection.AVERAGE, out var avaterageData))
                            {
                                prop.meas_ldirection |= 0x04;
                                if (avaterageData.Count != 6)
                                {
                                    return ReturnMessageFromErrorCode(ErrorDefine.KmErInvalidParameter, instrumentNumber);
                                }
                            }
                            // Right direction on its own is rejected. For example, Data holding
                            // only RIGHT_DIRECTION gives meas_ldirection 0x02 and returns
                            // KmErInvalidParameter, while RIGHT plus LEFT gives 0x03 and passes.
                            if (prop.meas_ldirection == 0x02)
                            {
                                return ReturnMessageFromErrorCode(ErrorDefine.KmErInvalidParameter, instrumentNumber);
                            }
                        }
                        // Clearing comes first so that no data from an earlier target is left in
                        // the instrument's working buffer. A no-data result from the clear counts
                        // as success, since an empty buffer is acceptable.
                        var result = CMMISDK.API.CMMISDK_API.CMMISDK_ClearTargetInfo(instrumentNumber);
                        if (ErrorDefine.IsNormalOrNoDataCode(result))
                        {
                            // The property must be set before any data is written. If setting it
                            // fails, no data is written, nothing is saved, and that error code is
                            // returned.
                            result = CMMISDK.API.CMMISDK_API.CMMISDK_SetTargetProperty(instrumentNumber, ref prop);
                            if (ErrorDefine.IsNormalCode(result))
                            {
                                if (model == InstrumentModel.CM_25cG)
                                {
                                    // Both buffers start with null data. The writes below are
                                    // skipped for any buffer the measurement mode did not fill, so
                                    // a mode outside the three handled cases writes no data but
                                    // still saves the property.
                                    var specData = new CMMISDK.API.CMMISDK_Data { data = null };
                                    var glossData = new CMMISDK.API.CMMISDK_Data { data = null };
                                    Action setSpec = () =>
                                      {
                                          // Spectral data is read from the NO_PARAM key, and only
                                          // its first list is used. If the key or its first list
                                          // is missing, specData stays null and no spectral write
                                          // happens.
                                          if (target.Data.TryGetValue(IrradiationDirection.NO_PARAM, out var data) && data.FirstOrDefault() is List<double> list)
                                          {
                                              specData.data = ArrayFromList(list, 39);
                                          }
                                      };
                                    Action setGloss = () =>
                                      {
                                          // Gloss is a single value. It is wrapped in a
                                          // one-element list and goes through the same 39-size
                                          // conversion as a spectrum.
                                          glossData.data = ArrayFromList(new List<double> { target.Gloss }, 39);
                                      };
                                    switch (target.Mode)
                                    {
                                        case MeasCondMode.MeasModeColorAndGloss:
                                            setSpec();
                                            setGloss();
                                            break;
                                        case MeasCondMode.MeasModeColorOnly:
                                            setSpec();
                                            break;
                                        case MeasCondMode.MeasModeGlossOnly:
                                            setGloss();
                                            break;
                                    }
                                    // The spectrum is written with data type id 1 and the gloss
                                    // with id 0, spectrum first. The first failing write returns
                                    // its error, and the target is then not saved.
                                    if (specData.data != null)
                                    {
                                        result = CMMISDK.API.CMMISDK_API.CMMISDK_SetTargetData(instrumentNumber, 1, ref specData);
                                        if (!ErrorDefine.IsNormalCode(result))
                                        {
                                            return ReturnMessageFromErrorCode(result, instrumentNumber);
                                        }
                                    }
                                    if (glossData.data != null)
                                    {
                                        result = CMMISDK.API.CMMISDK_API.CMMISDK_SetTargetData(instrumentNumber, 0, ref glossData);
                                        if (!ErrorDefine.IsNormalCode(result))
                                        {
                                            return ReturnMessageFromErrorCode(result, instrumentNumber);
                                        }
                                    }
                                }
                                else
                                {
                                    // On the CM_M6 every direction key produces several writes.
                                    // ToApiDataTypesM6 gives the ordered SDK data types for the
                                    // direction, and the list at the same index in data.Value is
                                    // written under each type.
                                    foreach (var data in target.Data)
                                    {
                                        // A key that does not map to SDK data types sets
                                        // KmErInvalidParameter and stops the loop before any write
                                        // for that key. Writes already done for earlier keys stay
                                        // in the instrument, but the target is not saved.
                                        if (!(ToApiDataTypesM6(data.Key) is CMMISDK.API._CMMISDK_DataType[] dataTypes))
                                        {
                                            result = ErrorDefine.KmErInvalidParameter;
                                            break;
                                        }
                                        // Types and lists are paired by position. For example,
                                        // index 2 writes data.Value[2] with the third type from
                                        // ToApiDataTypesM6. A missing list at that index becomes
                                        // KmErInvalidParameter, because ElementAtOrDefault gives
                                        // null.
                                        foreach (var pair in dataTypes.Select((dataType, index) => new { dataType, index }))
                                        {
                                            if (!(data.Value.ElementAtOrDefault(pair.index) is List<double> list))
                                            {
                                                result = ErrorDefine.KmErInvalidParameter;
                                                break;
                                            }
                                            var apiData = new CMMISDK.API.CMMISDK_Data
                                            {
                                                data = ArrayFromList(list, 39),
                                            };
                                            result = CMMISDK.API.CMMISDK_API.CMMISDK_SetTargetData(instrumentNumber, (int)pair.dataType, ref apiData);
                                            if (!ErrorDefine.IsNormalCode(result))
                                            {
                                                break;
                                            }
                                        }
                                        // A failure from SetTargetData or a mapping error stops
                                        // the outer loop. Inside the inner loop the first failed
                                        // write stops the writing and its result is kept.
                                        if (!ErrorDefine.IsNormalCode(result))
                                        {
                                            break;
                                        }
                                    }
                                    // Any failure left in result after the loops returns here, so
                                    // SaveTargetInfo runs only after every write has succeeded.
                                    if (!ErrorDefine.IsNormalCode(result))
                                    {
                                        return ReturnMessageFromErrorCode(result, instrumentNumber);
                                    }
                                }
                                // Saving stores the cleared-and-rewritten working target under
                                // slot num. This save's code becomes the method's return value
                                // through the shared return below.
                                result = CMMISDK.API.CMMISDK_API.CMMISDK_SaveTargetInfo(instrumentNumber, num);
                                ErrorDefine.IsNormalCode(result);
                            }
                        }
                        // result holds the code of the last step reached: clear, set property or
                        // save. A clear that ends in no-data without a property set is reported
                        // with that code.
                        return ReturnMessageFromErrorCode(result, instrumentNumber);
                    }
                    // Reached only when the instrument resolved but its model is neither CM_25cG
                    // nor CM_M6.
                    return ReturnMessageFromErrorCode(ErrorDefine.KmErCannotCommand, instrumentNumber);
                }
                // The port did not resolve to an instrument, so the error comes from the port
                // lookup, and the instrument number passed along is whatever the lookup gives.
                return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort), InstrumentNumberFromComPort(comPort));
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        /// <summary>
        /// Set target values
        /// </summary>
        /// <param name="num">Target number.</param>
        /// <param name="target">Target values</param>
        /// <param name="comPort">Connecting port identifier.</param>
        /// <returns>Result of the operation</returns>
        public ReturnMessage SetTargetData(int num, TargetDataPack target, int comPort = 0)
        {
            // Exceptions become a ReturnMessage through ReturnMessageFromException. That includes
            // the InvalidOperationException that .Value throws below when the model cannot be
            // resolved.
            try
            {
                // Unlike the TargetData overload, this one does not check the model. Every field
                // in the pack is copied into the property as given, so the caller is responsible
                // for valid angle, direction, SCI/SCE and UV codes.
                if (InstrumentNumberFromComPort(comPort) is int instrumentNumber)
                {
                    var targetProp = new CMMISDK.API.CMMISDK_TargetProperty
                    {
                        date = new int[] { target.date.Year, target.date.Month, target.date.Day,   target.date.Hour, target.date.Minute, target.date.Second },
                        group_list = ArrayFromList(target.group_list, 5),
                        meas_type = (int)target.meas_type,
                        meas_mode = (int)target.meas_mode,
                        meas_area = (int)target.meas_area,
                        meas_angle = (int)target.meas_angle,
                        meas_ldirection = (int)target.l_direction,
                        meas_scie = (int)target.meas_scie,
                        meas_uv = (int)target.meas_uv,
                        warning = (int)target.warning,
                        diagnosis = target.diagnosis,
                        data_attr = (int)target.data_attr,
                        warning_level = target.warning_level,
                        name = ByteArrayFromString(target.name, 64, true),
                    };
                    // The order is the same as in the other overload: clear (no-data accepted),
                    // set property, write data, save. Any failing step after the clear returns its
                    // code at once, and nothing is saved.
                    var result = CMMISDK.API.CMMISDK_API.CMMISDK_ClearTargetInfo(instrumentNumber);
                    if (ErrorDefine.IsNormalOrNoDataCode(result))
                    {
                        result = CMMISDK.API.CMMISDK_API.CMMISDK_SetTargetProperty(instrumentNumber, ref targetProp);
                        if (ErrorDefine.IsNormalCode(result))
                        {
                            // The model is looked up once and shared with the setColor closure
                            // below. Both use .Value, which throws if the lookup gives null, and
                            // the catch turns that exception into the return message.
                            var instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber);
                            // data_attr 0 means spectral data only. Each entry is written only if
                            // check_property accepts its id for the property just set, and any
                            // entry it rejects is skipped without an error.
                            if ((int)target.data_attr == 0)
                            {
                                foreach (var data in target.data)
                                {
                                    if (check_property(instrumentModel.Value, targetProp, data.Key))
                                    {
                                        // The key's integer value is passed directly as the SDK
                                        // data type id, so DataId values must match the SDK
                                        // numbering.
                                        var targetData = new CMMISDK.API.CMMISDK_Data
                                        {
                                            data = ArrayFromList(data.Value, 39),
                                        };
                                        result = CMMISDK.API.CMMISDK_API.CMMISDK_SetTargetData(instrumentNumber, (int)data.Key, ref targetData);
                                        if (!ErrorDefine.IsNormalCode(result))
                                        {
                                            return ReturnMessageFromErrorCode(result, instrumentNumber);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With a color attribute, the base data entries are written
                                // without the check_property filter, so every key in target.data
                                // goes to the instrument.
                                foreach (var data in target.data)
                                {
                                    var targetData = new CMMISDK.API.CMMISDK_Data
                                    {
                                        data = ArrayFromList(data.Value, 39),
                                    };
                                    result = CMMISDK.API.CMMISDK_API.CMMISDK_SetTargetData(instrumentNumber, (int)data.Key, ref targetData);
                                    if (!ErrorDefine.IsNormalCode(result))
                                    {
                                        return ReturnMessageFromErrorCode(result, instrumentNumber);
                                    }
                                }

                                // Only LAB, HLAB and XYZ have an SDK color space. YXY, or any
                                // other attribute, fails here with KmErInvalidParameter, after the
                                // data above has been written but before the save.
                                if (!(ToApiColorSpace(target.data_attr) is CMMISDK.API._CMMISDK_ColorSpace colorSpace))
                                {
                                    return ReturnMessageFromErrorCode(ErrorDefine.KmErInvalidParameter, instrumentNumber);
                                }
                                // Without data_color only the plain data is stored. The target is
                                // still saved.
                                if (target.data_color != null)
                                {
                                    // setColor writes one color set, given by observer, illuminant
                                    // and slot number, and returns the last SDK code. r starts at
                                    // 0, the same code this class returns as success, so a null
                                    // set, or a set that check_property filters out completely,
                                    // counts as success.
                                    Func<Observer, Illuminant, int, Dictionary<DataId, List<double>>, int> setColor = (obs, ill, colorNum, data) =>
                                    {
                                        var cond = new CMMISDK.API.CMMISDK_ColorCond
                                        {
                                            obs = (int)obs,
                                            ill = (int)ill,
                                            colorSpace = (int)colorSpace,
                                        };
                                        int r = 0;
                                        if (data != null)
                                        {
                                            foreach (var d in data)
                                            {
                                                // Unlike the base data above, color entries are
                                                // filtered by check_property against the property
                                                // just set.
                                                if (check_property(instrumentModel.Value, targetProp, d.Key))
                                                {
                                                    var targetData = new CMMISDK.API.CMMISDK_Data {
                                                        data = ArrayFromList(d.Value, 39),
                                                    };
                                                    r = CMMISDK.API.CMMISDK_API.CMMISDK_SetTargetDataColor(instrumentNumber, (int)d.Key, colorNum, ref cond, ref targetData);
                                                    if (!ErrorDefine.IsNormalCode(r))
                                                    {
                                                        // The first failed write ends this set, and its code
                                                        // becomes setColor's return value.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        return r;
                                    };
                                    
                                    // Two color sets are written: set 1 in color slot 0 and set 2
                                    // in slot 1. Set 2 is not attempted if set 1 fails.
                                    result = setColor(target.data_color.obs1, target.data_color.ill1, 0, target.data_color.data1);
                                    if (!ErrorDefine.IsNormalCode(result))
                                    {
                                        return ReturnMessageFromErrorCode(result, instrumentNumber);
                                    }
                                    result = setColor(target.data_color.obs2, target.data_color.ill2, 1, target.data_color.data2);
                                    if (!ErrorDefine.IsNormalCode(result))
                                    {
                                        return ReturnMessageFromErrorCode(result, instrumentNumber);
                                    }
                                }
                            }
                            // The save runs after both paths. Its code is what the caller receives
                            // unless an earlier step has already returned.
                            result = CMMISDK.API.CMMISDK_API.CMMISDK_SaveTargetInfo(instrumentNumber, num);
                            ErrorDefine.IsNormalCode(result);
                        }
                    }
                    return ReturnMessageFromErrorCode(result, instrumentNumber);
                }
                return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort), InstrumentNumberFromComPort(comPort));
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }

        }
        /// <summary>
        /// Decides whether a data id belongs in a target with this property. For the CM_M6 the
        /// decision comes from the direction bits; for other models it comes from the measurement
        /// mode, the SCI/SCE setting and the UV setting. An id that no rule accepts returns false.
        /// </summary>
        protected static bool check_property(InstrumentModel model, CMMISDK.API.CMMISDK_TargetProperty prop, DataId id)
        {
            if (model == InstrumentModel.CM_M6)
            {
                // On the CM_M6 ids fall into blocks of six, one block per direction bit. For
                // example, id 7 with meas_ldirection 0x03 lies in block 6–11, needs 0x02, and is
                // accepted; with 0x05 it is rejected.
                if (0 <= (int)id && (int)id <= 5
                    && (prop.meas_ldirection & 0x01) > 0)
                {
                    return true;
                }
                if (6 <= (int)id && (int)id <= 11
                    && (prop.meas_ldirection & 0x02) > 0)
                {
                    return true;
                }
                if (12 <= (int)id && (int)id <= 17
                    && (prop.meas_ldirection & 0x04) > 0)
                {
                    return true;
                }
            }
            else
            {
                // Id 0 is accepted when meas_mode is 0 or 2.
                if ((int)id == 0)
                {
                    if (prop.meas_mode == 0 || prop.meas_mode == 2)
                    {
                        return true;
                    }
                }
                else if (id == DataId.DATAID_SPEC)
                {
                    // Spectral data needs meas_mode 0 or 1. A model whose numeric value is 0
                    // accepts it regardless of meas_scie; any other model needs meas_scie 2 or 0.
                    if (prop.meas_mode == 0 || prop.meas_mode == 1)
                    {
                        if ((int)model == 0)
                        {
                            return true;
                        }
                        if (prop.meas_scie == 2 || prop.meas_scie == 0)
                        {
                            return true;
                        }
                    }
                }
                else if (id == DataId.DATAID_SCE)
                {
                    // SCE data needs meas_mode 0 or 1 together with meas_scie 2 or 1. meas_scie 2
                    // therefore allows both SCI and SCE, and 0 or 1 allows one of them.
                    if ((prop.meas_mode == 0 || prop.meas_mode == 1)
                        && (prop.meas_scie == 2 || prop.meas_scie == 1))
                    {
                        return true;
                    }
                }
                else if (id == DataId.DATAID_BACKWHITE || id == DataId.DATAID_BACKBLACK)
                {
                    // Back white and back black data are accepted only in meas_mode 3.
                    if (prop.meas_mode == 3)
                    {
                        return true;
                    }
                }
                else if (id == DataId.DATAID_UVFULL || id == DataId.DATAID_UVCUT)
                {
                    // UV full and UV cut data need meas_mode 0 or 1 and meas_uv exactly 7.
                    if (prop.meas_mode == 0 || prop.meas_mode == 1)
                    {
                        if (prop.meas_uv == 7)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// A null result tells SetTargetData that the attribute cannot be stored as color data.
        /// </summary>
        protected static CMMISDK.API._CMMISDK_ColorSpace? ToApiColorSpace(DataAttr attr)
        {
            switch (attr)
            {
                case DataAttr.DATAATTR_LAB:
                    return CMMISDK.API._CMMISDK_ColorSpace.COLOR_LAB;
                case DataAttr.DATAATTR_HLAB:
                    return CMMISDK.API._CMMISDK_ColorSpace.COLOR_HLAB;
                case DataAttr.DATAATTR_XYZ:
                    return CMMISDK.API._CMMISDK_ColorSpace.COLOR_XYZ;
                case DataAttr.DATAATTR_YXY:
                // YXY has no SDK color space here and shares the default null.
                default:
                    return null;
            }
        }
        /// <summary>
        /// Computes three colorimetric values from a spectrum with the SDK calculator. It uses the
        /// observer and illuminant GetObserverAndIlluminant returns when given 0 as its first
        /// argument, and the instrument's wavelength range. The values are returned under short
        /// component names.
        /// </summary>
        protected ReturnMessage SpecDataToColorData(out Dictionary<string, double> colorValue, ColorSpace colorSpace, List<double> specData, int comPort)
        {
            // colorValue is assigned first, so on every error path it is an empty dictionary,
            // never null.
            colorValue = new Dictionary<string, double>();
            if (InstrumentNumberFromComPort(comPort) is int instrumentNumber)
            {
                // Each lookup's ReturnMessage is kept, so a failed observer/illuminant or
                // instrument-info query is returned unchanged through the final return result.
                var result = GetObserverAndIlluminant(0, out var observ, out var illum, comPort);
                if (ErrorDefine.IsNormalCode(result.errorCode))
                {
                    result = GetInstrumentInfo(out InstrumentInfoEx instrumentInfo, comPort);
                    if (ErrorDefine.IsNormalCode(result.errorCode))
                    {
                        var color = new double[3];
                        // The start and end wavelengths tell the calculator which range specData
                        // covers. The three results are written into the preallocated color array.
                        int errorCode = CMMISDK.API.CMMISDK_JIG_API.CMMISDK_CalculateColor((int)observ, (int)illum, (int)colorSpace, (int)instrumentInfo.WaveLengthStart, (int)instrumentInfo.WaveLengthEnd, specData.ToArray(), color);
                        if (!ErrorDefine.IsNormalCode(errorCode))
                        {
                            return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
                        }
                        if (color.Length < 3)
                        {
                            return ReturnMessageFromErrorCode(ErrorDefine.KmEr, instrumentNumber);
                        }
                        // Each color space puts the three results under its own keys, in order.
                        // For example, COLOR_LAB with color {50, 2, -3} gives L=50, a=2, b=-3. A
                        // space with no case here leaves the dictionary empty but still returns
                        // code 0.
                        switch (colorSpace)
                        {
                            case ColorSpace.COLOR_LAB:
                                colorValue["L"] = color[0];
                                colorValue["a"] = color[1];
                                colorValue["b"] = color[2];
                                break;
                            case ColorSpace.COLOR_LCH:
                                colorValue["L"] = color[0];
                                colorValue["C"] = color[1];
                                colorValue["H"] = color[2];
                                break;
                            case ColorSpace.COLOR_HLAB:
                                colorValue["HL"] = color[0];
                                colorValue["Ha"] = color[1];
                                colorValue["Hb"] = color[2];
                                break;
                            case ColorSpace.COLOR_YXY:
                                colorValue["Y"] = color[0];
                                colorValue["x"] = color[1];
                                colorValue["y"] = color[2];
                                break;
                            case ColorSpace.COLOR_XYZ:
                                colorValue["X"] = color[0];
                                colorValue["Y"] = color[1];
                                colorValue["Z"] = color[2];
                                break;
                        }
                        return ReturnMessageFromErrorCode(0, instrumentNumber);
                    }
                }
                return result;
            }
            return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort), InstrumentNumberFromComPort(comPort));
        }
        /// <summary>
        /// Fills string-valued color components. It returns success for a resolved port even when
        /// no key is added.
        /// </summary>
        protected ReturnMessage SpecDataToColorCharData(out Dictionary<string, string> colorValue, ColorSpace colorSpace, List<double> specData, int comPort)
        {
            colorValue = new Dictionary<string, string>();
            if (InstrumentNumberFromComPort(comPort) is int instrumentNumber)
            {
                // Only COLOR_MUNSELL_C adds keys, three of them. Every other space leaves the
                // dictionary empty.
                switch (colorSpace)
                {
                    case ColorSpace.COLOR_MUNSELL_C:
                        colorValue["MslC"] = "0";
                        colorValue["MslH"] = "0";
                        colorValue["MslV"] = "0";
                        break;
                }
                return ReturnMessageFromErrorCode(0, instrumentNumber);
            }
            return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort), InstrumentNumberFromComPort(comPort));
        }

        protected ReturnMessage SetColorValue(ColorValue colorValue, List<double> specData, int comPort)
        {
            // COLOR_DEFAULT needs no calculation. It returns code 0 and leaves colorValue.Value
            // untouched.
            if (colorValue.ColorModeId == ColorSpace.COLOR_DEFAULT)
            {
                return ReturnMessageFromErrorCode(0);
            }
            // Munsell C is rejected because the numeric path in SpecDataToColorData has no case
            // for it and would return an empty dictionary.
            if (colorValue.ColorModeId == ColorSpace.COLOR_MUNSELL_C)
            {
                return ReturnMessageFromErrorCode(ErrorDefine.KmErInvalidParameter);
            }
            var result = SpecDataToColorData(out var value, colorValue.ColorModeId, specData, comPort);
            // Value is replaced only on success, so a failed calculation leaves the earlier values
            // in colorValue.
            if (ErrorDefine.IsNormalCode(result.errorCode))
            {
                colorValue.Value = value;
            }
            return result;
        }
    }
}
