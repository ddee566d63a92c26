/*
 * Reads stored target records from a connected colour instrument into host objects, and reads or
 * writes their tolerance values and selected tolerance items. Each public method follows one
 * pattern: resolve the COM port to an instrument number, check the model and arguments, call the
 * native SDK in a fixed order, then jump to a single End label that turns the last result code
 * into a ReturnMessage. Exceptions are turned into a ReturnMessage by ReturnMessageFromException.
 * Reading a target needs LoadTargetData before GetTargetProperty and GetTargetData. Tolerance work
 * needs LoadTargetInfo first and, for writes, SaveTargetInfo last. CreateToleranceType maps a
 * model and DataForm to the tolerance type that both tolerance methods pass to the API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Dradevio.CMMISDK.API;

namespace Dradevio
{
    /// <summary>
    /// ColorManagementMISDKクラス
    /// </summary>
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// TargetData取得
        /// </summary>
        /// <remarks>
        /// Target Dataの取得する
        /// </remarks>
        /// <param name="num">文書番号</param>
        /// <param name="target">TargetDaTa</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>戻り値をReturnMessageで返す
        ///<code>
        /// returnCode:0x0000以外（処理エラー）を返した時はerrorMessageに１行エラー情報がセットされる<br/>
        /// returnCode:0x0000（処理正常）を返した時はmessage１以降に処理中の情報がセットされる<br/>
        ///　コード  meassage<br/>
        ///  25      文引数エラー<br/>
        ///  30      この装置は機能しない<br/>
        ///  200     処理エラー<br/>
        ///  210     装置情報エラー<br/>
        ///  第１パラメータに 0 以下を指定した場合 または プロパティファイルの値が MAXを上回っている場合 エラーが返る<br/>
        ///  190     引数等により正常終了しているがユーザの意図したデータ形式で測定されなかった。<br/>
        /// </code>
        /// </returns>
	    public ReturnMessage GetTargetData( int num, TargetData target, int comPort = 0 )
        {
            // Every early exit sets result and jumps to End, so the single return reports
            // whichever code was assigned last; an exception skips End and is reported by the
            // catch instead.
            try
            {
                int result;
                
                // A null instrument number means the port could not be resolved; the code for that
                // case comes from ErrorCodeFromComPort rather than a fixed constant.
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    result = ErrorCodeFromComPort(comPort);
                    goto End;
                }

                var model = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                // Only CM_25cG and CM_M6 pass; any other model, or a null model, returns code 30
                // before any device call.
                if (model != InstrumentModel.CM_25cG && model != InstrumentModel.CM_M6)
                {
                    result = ErrorDefine.KmErCannotCommand;  // 30:この装置はこの処理に対応していないため処理できません。
                    goto End;
                }

                // ColorData is checked before any device call because both branches below write
                // into it, through Date and SetColorValue.
                if (target.ColorData == null)
                {
                    result = ErrorDefine.KmErInvalidParameter;  // 25:文引数エラーです。
                    goto End;
                }
                // 指定した標準文書番号のデータを装置に転送する．
                result = CMMISDK_JIG_API.CMMISDK_LoadTargetData( instrumentNumber.Value, num );
                // LoadTargetData must succeed first, because the property and data reads that
                // follow act on the target it loaded into the instrument.
                if (ErrorDefine.IsNormalCode(result) == false)
                {
                    goto End;
                }
                CMMISDK_TargetProperty targetProperty = new CMMISDK_TargetProperty();
                // 標準文書プロパティを装置からホストに取得する．
                result = CMMISDK_API.CMMISDK_GetTargetProperty( instrumentNumber.Value, ref targetProperty );
                if (ErrorDefine.IsNormalCode(result) == false )
                {
                    goto End;
                }
                // Only spectral targets are handled here; a target stored with another data
                // attribute returns 190 before Date, Group, Name or Data are written.
                if (targetProperty.data_attr != (int)DataAttr.DATAATTR_SPEC)
                {
                    result = 190;  // 190:引数等により正常終了しているがユーザの意図したデータ形式で測定されなかった。  
                    goto End;
                }
                // The date array is passed in the DateTime constructor order, year through second;
                // values out of range make the constructor throw, which ends in the catch.
                target.Date = new DateTime(targetProperty.date[0], targetProperty.date[1], targetProperty.date[2], targetProperty.date[3], targetProperty.date[4], targetProperty.date[5]);
                target.ColorData.Date = target.Date;
                // ToList makes a new list, so later changes to target.Group do not reach the
                // property struct.
                target.Group = targetProperty.group_list.ToList<int>();
                target.Name = StringFromByteArray(targetProperty.name);
                target.Mode = (MeasCondMode)targetProperty.meas_mode;  // CM-M6 の場合も使用
                target.Area = (MeasArea)targetProperty.meas_area;      // CM-M6 の場合も使用

                // CM_25cG path. Colour and gloss are read with separate data IDs, 1 for colour and
                // 0 for gloss, and each read is skipped according to the measurement mode.
                if (model == InstrumentModel.CM_25cG)
                {
                    CMMISDK_Data colorData = new CMMISDK_Data();
                    if (target.Mode != MeasCondMode.MeasModeGlossOnly)
                    {
                        result = CMMISDK_API.CMMISDK_GetTargetData(instrumentNumber.Value, 1, ref colorData);
                        if (ErrorDefine.IsNormalCode(result) == false )
                        {
                            goto End;
                        }
                    }
                    else
                    {
                        // In gloss-only mode no colour read happens; a zero-filled array of 39
                        // values is used, so target.Data still gets one list and the code below
                        // needs no special case.
                        colorData.data = new double[39];
                    }
                    List<List<double>> colorDataList = new List<List<double>>();
                    List<double> oneData = colorData.data.ToList();
                    colorDataList.Add(oneData);
                    target.Data = new Dictionary<IrradiationDirection, List<List<double>>>();
                    // The 25cG record has no irradiation direction, so it is keyed under NO_PARAM;
                    // any Data dictionary the caller had is replaced, not merged.
                    target.Data[IrradiationDirection.NO_PARAM] = colorDataList;

                    if (target.Mode != MeasCondMode.MeasModeGlossOnly)
                    {
                        // Derived colour values are computed only when colour data was really
                        // read, so gloss-only targets leave the ColorData values as they were.
                        SetColorValue(target.ColorData, colorDataList.FirstOrDefault(), comPort);
                    }

                    CMMISDK_Data glossData = new CMMISDK_Data();
                    if (target.Mode != MeasCondMode.MeasModeColorOnly)
                    {
                        result = CMMISDK_API.CMMISDK_GetTargetData(instrumentNumber.Value, 0, ref glossData );
                        if (ErrorDefine.IsNormalCode(result) == false )
                        {
                            goto End;
                        }
                        // Only the first element of the gloss read is kept; in colour-only mode
                        // Gloss keeps whatever value the caller left in it.
                        target.Gloss = glossData.data[0];
                    }

                    // DataForm is overwritten, so after a 25cG read the caller sees NO_PARAM for
                    // both fields whatever it passed in.
                    target.DataForm = new DataForm() {
                        DataType            = DataType.NO_PARAM,
                        IrradiationDirection  = IrradiationDirection.NO_PARAM,
                    };
                }
                else
                {
                    // CM_M6 path. The caller's DataForm selects the single data set to read, so it
                    // must be present and must map to an API data type.
                    if (target.DataForm == null)
                    {
                        result = ErrorDefine.KmErInvalidParameter;  // 25:文引数エラーです。
                        goto End;
                    }

                    // ToApiDataTypeM6 yields null for a DataType and direction pair it cannot map,
                    // which is reported as code 25.
                    var apiDataType = ToApiDataTypeM6(target.DataForm.DataType, target.DataForm.IrradiationDirection);
                    if (apiDataType == null)
                    {
                        result = ErrorDefine.KmErInvalidParameter;  // 25:文引数エラーです。
                        goto End;
                    }

                    CMMISDK_Data colorData = new CMMISDK_Data();
                    result = CMMISDK_API.CMMISDK_GetTargetData(instrumentNumber.Value, (int)apiDataType.Value, ref colorData);
                    if (ErrorDefine.IsNormalCode(result) == false )
                    {
                        goto End;
                    }
                    List<List<double>> colorDataList = new List<List<double>>();
                    List<double> oneData = colorData.data.ToList();
                    // Keeps the first 31 values and drops the next 8: a 39-value read keeps
                    // indexes 0 to 30. A read with fewer than 39 values makes RemoveRange throw,
                    // which ends in the catch.
                    oneData.RemoveRange(31, 8);
                    colorDataList.Add(oneData);
                    target.Data = new Dictionary<IrradiationDirection, List<List<double>>>();
                    // The list is stored under the caller's direction, so the key in target.Data
                    // matches the DataForm it was requested with.
                    target.Data[target.DataForm.IrradiationDirection] = colorDataList;
                    SetColorValue(target.ColorData, colorDataList.FirstOrDefault(), comPort);
                }

            // Reached by every path that does not throw; instrumentNumber can still be null here
            // when the port lookup failed.
            End:
                return ReturnMessageFromErrorCode(result, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// TargetData取得
        /// </summary>
        /// <remarks>
        /// Target Dataの取得する
        /// </remarks>
        /// <param name="num">文書番号</param>
        /// <param name="target">TargetDaTa</param>
        /// <param name="comPort">COMポート</param>
        /// <returns>戻り値をReturnMessageで返す
        ///<code>
        /// returnCode:0x0000以外（処理エラー）を返した時はerrorMessageに１行エラー情報がセットされる<br/>
        /// returnCode:0x0000（処理正常）を返した時はmessage１以降に処理中の情報がセットされる<br/>
        ///　コード  meassage<br/>
        ///  25      文引数エラー<br/>
        ///  30      この装置は機能しない<br/>
        ///  200     処理エラー<br/>
        ///  210     装置情報エラー<br/>
        ///  第１パラメータに 0 以下を指定した場合 または プロパティファイルの値が MAXを上回っている場合 エラーが返る<br/>
        ///  190     引数等により正常終了しているがユーザの意図したデータ形式で測定されなかった。<br/>
        /// </code>
        /// </returns>
        public ReturnMessage GetTargetData(int num, TargetDataPack target, int comPort = 0)
        {
            // Unlike the TargetData overload, this one accepts any model the instrument number
            // resolves to, copies every property field, and reads either spectral lists or
            // calculated colour values depending on the stored data attribute.
            try
            {
                int result;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    result = ErrorCodeFromComPort(comPort);
                    goto End;
                }

                var model = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                // Only an unresolved (null) model is rejected here, because model.Value is needed
                // below by ToDataIds and IsMeasurementDataSize31.
                if (model == null)
                {
                    result = ErrorDefine.KmErCannotCommand;  // 30:この装置はこの処理に対応していないため処理できません。
                    goto End;
                }
                // 指定した標準文書番号のデータを装置に転送する．
                result = CMMISDK_JIG_API.CMMISDK_LoadTargetData( instrumentNumber.Value, num );
                if (ErrorDefine.IsNormalCode(result) == false)
                {
                    goto End;
                }

                var targetProperty = new CMMISDK_TargetProperty();
                // 標準文書プロパティを装置からホストに取得する．
                result = CMMISDK_API.CMMISDK_GetTargetProperty( instrumentNumber.Value, ref targetProperty );
                if (ErrorDefine.IsNormalCode(result) == false )
                {
                    goto End;
                }
                target.date = new DateTime(targetProperty.date[0], targetProperty.date[1], targetProperty.date[2], targetProperty.date[3], targetProperty.date[4], targetProperty.date[5]);
                target.group_list = targetProperty.group_list.ToList<int>();
                target.meas_type = (MeasType)targetProperty.meas_type;
                target.meas_mode = (MeasCondMode)targetProperty.meas_mode;
                target.meas_area = (MeasArea)targetProperty.meas_area;
                target.meas_angle = (MeasAngle)targetProperty.meas_angle;
                target.l_direction = (LightDirection)targetProperty.meas_ldirection;
                target.meas_scie = (MeasCondScie)targetProperty.meas_scie;
                target.meas_uv = (MeasCondUv)targetProperty.meas_uv;
                target.warning = (DataWarning)targetProperty.warning;
                target.diagnosis = targetProperty.diagnosis;
                target.data_attr = (DataAttr)targetProperty.data_attr;
                target.warning_level = targetProperty.warning_level;
                target.name = StringFromByteArray(targetProperty.name);

                // ToDataIds picks the IDs to read from the model and the measurement conditions
                // copied just above, so the property read must come first; ToArray fixes the set
                // both branches iterate.
                var dataIds = ToDataIds(model.Value, target.meas_mode, target.meas_scie, target.l_direction, target.meas_angle, target.meas_uv).ToArray();

                // Spectral targets fill target.data with one raw list per data ID; other targets
                // fill target.data_color with calculated values for two colour conditions.
                if (target.data_attr == DataAttr.DATAATTR_SPEC)
                {
                    target.data = new Dictionary<DataId, List<double>>();
                    foreach (DataId dataId in dataIds)
                    {
                        var data = new CMMISDK_Data();
                        result = CMMISDK_API.CMMISDK_GetTargetData(instrumentNumber.Value, (int)dataId, ref data);
                        if (ErrorDefine.IsNormalCode(result) == false)
                        {
                            // A failing ID ends the whole call, and entries already stored for
                            // earlier IDs stay in target.data.
                            goto End;
                        }
                        target.data[dataId] = data.data.ToList();
                        if (IsMeasurementDataSize31(model.Value))
                        {
                            // For models flagged by IsMeasurementDataSize31 only the first 31
                            // values are kept, dropping indexes 31 to 38.
                            target.data[dataId].RemoveRange(31, 8);
                        }
                    }
                }
                else
                {
                    target.data_color = new ColorData();
                    // Colour conditions 0 and 1 are read in turn. Each lambda returns its own
                    // code, the last observer and illuminant reported, and its table, so a failure
                    // in condition 0 does not stop condition 1 from being read.
                    var colorDatas = Enumerable.Range(0, 2).Select(colorNum => {
                        var dataTable = new Dictionary<DataId, List<double>>();
                        var colorObserver = Observer.Deg02;
                        var colorIllValue = Illuminant.ILL_None;

                        try
                        {
                            int result2 = 0;

                            foreach (var dataId in dataIds)
                            {
                                var data = new CMMISDK_Data();
                                var colorCond = new CMMISDK_ColorCond();
                                // result2 is local to the lambda so the outer result is not
                                // overwritten while both conditions run; the outer code is chosen
                                // after both finish.
                                result2 = CMMISDK_API.CMMISDK_GetTargetDataColor(instrumentNumber.Value, (int)dataId, colorNum, ref colorCond, ref data);
                                if (ErrorDefine.IsNormalCode(result2) == false)
                                {
                                    // On a failing ID this condition stops and returns the failing
                                    // code together with the IDs read so far.
                                    break;
                                }

                                dataTable[dataId] = data.data.ToList();
                                if (model.Value != InstrumentModel.CM_M6 && dataId == DataId.DATAID_GLOSS)
                                {
                                    // On models other than CM_M6 the gloss ID keeps one value;
                                    // every other ID, and every ID on CM_M6, keeps three. For
                                    // example a 39-value list is cut to indexes 0 to 2, or to
                                    // index 0 for gloss.
                                    dataTable[dataId].RemoveRange(1, dataTable[dataId].Count - 1);
                                }
                                else
                                {
                                    dataTable[dataId].RemoveRange(3, dataTable[dataId].Count - 3);
                                }

                                // Observer and illuminant are overwritten on each ID, so the last
                                // successful read decides what is reported; with no successful
                                // read they stay Deg02 and ILL_None.
                                colorObserver = (Observer)colorCond.obs;
                                colorIllValue = (Illuminant)colorCond.ill;
                            }

                            return new
                            {
                                result     = result2,
                                observer   = colorObserver,
                                illuminant = colorIllValue,
                                data       = dataTable,
                            };
                        }
                        catch
                        {
                            // An exception inside one condition becomes code 200 for that
                            // condition instead of escaping the lambda, so the other condition is
                            // still evaluated.
                            return new
                            {
                                result     = ErrorDefine.KmEr,  // 200:COM処理エラー
                                observer   = colorObserver,
                                illuminant = colorIllValue,
                                data       = dataTable,
                            };
                        }
                    }).ToArray();

                    // Guards the indexing of colorDatas[0] and colorDatas[1] below.
                    if (colorDatas.Length < 2)
                    {
                        result = ErrorDefine.KmEr;  // 200:処理エラー
                        goto End;
                    }

                    // The first failing condition's code wins, checked in order 0 then 1; in that
                    // case target.data_color stays the new, empty ColorData.
                    var colorResult2 = colorDatas.Where(colorResult => !ErrorDefine.IsNormalCode(colorResult.result)).FirstOrDefault();
                    if (colorResult2 != null)
                    {
                        result = colorResult2.result;
                    }
                    else
                    {
                        // Both conditions succeeded, so the code of condition 0 is returned and
                        // both tables, with their observer and illuminant, are copied into the two
                        // slots of data_color.
                        result = colorDatas.FirstOrDefault().result;

                        target.data_color.obs1 = colorDatas[0].observer;
                        target.data_color.ill1 = colorDatas[0].illuminant;
                        target.data_color.data1 = colorDatas[0].data;
                        target.data_color.obs2 = colorDatas[1].observer;
                        target.data_color.ill2 = colorDatas[1].illuminant;
                        target.data_color.data2 = colorDatas[1].data;
                    }
                }

            End:
                return ReturnMessageFromErrorCode(result, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        /// <summary>
        /// 標準文書情報取得
        /// </summary>
        /// <remarks>
        /// 標準文書情報を取得する
        /// </remarks>
        /// <param name="num">文書番号</param>
        /// <param name="target">標準文書情報</param>
        /// <returns>
        ///         0x0000=NO_ERROR            (処理正常)<br/>
        ///         0x0019=ERR_ARGUMENT        (引数エラー)<br/>
        ///         0x0020=NO_SUPPORT          (CM-25cGに対応していません）<br/>
        ///         0x00c8=ERR_PROCESSING_FAIL (処理エラー)<br/>
        ///         0x00d2=DEVICE_INFO_ERR     (PROPERTY取得データエラー）<br/>
        ///         第１パラメータ文書番号に 0 以下を指定した場合 または プロパティファイルの値が MAXを上回っている場合 エラーが返る<br/>
        /// </returns>
        public ReturnMessage GetAllTargetData( int num, TargetData target, int comPort = 0 )
        {
            // Only CM_M6 is accepted. Unlike GetTargetData, every data type for one irradiation
            // direction is read and stored as a list of lists, one list per API data type.
            try
            {
                int result;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    result = ErrorCodeFromComPort(comPort);
                    goto End;
                }

                var model = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                if (model != InstrumentModel.CM_M6)
                {
                    result = ErrorDefine.KmErCannotCommand;  // 30:この装置はこの処理に対応していないため処理できません。
                    goto End;
                }

                // ColorData is required before any device call because its Date and derived values
                // are written below.
                if (target.ColorData == null)
                {
                    result = ErrorDefine.KmErInvalidParameter;  // 25:文引数エラーです。
                    goto End;
                }

                // M6: 照射方向を取得する．
                var irradiationDirection = target.DataForm.IrradiationDirection;

                // 指定した標準文書番号のデータを装置に転送する．
                result = CMMISDK_JIG_API.CMMISDK_LoadTargetData( instrumentNumber.Value, num );
                // LoadTargetData must succeed before the property and data reads, which act on the
                // loaded target.
                if (ErrorDefine.IsNormalCode(result) == false)
                {
                    goto End;
                }
                CMMISDK_TargetProperty targetProperty = new CMMISDK_TargetProperty();

                // 標準文書プロパティを装置からホストに取得する．
                result = CMMISDK_API.CMMISDK_GetTargetProperty( instrumentNumber.Value, ref targetProperty );
                if (ErrorDefine.IsNormalCode(result) == false )
                {
                    goto End;
                }
                // Non-spectral targets return 190 before any field of target is written.
                if (targetProperty.data_attr != (int)DataAttr.DATAATTR_SPEC)
                {
                    result = 190;  // 190:引数等により正常終了しているがユーザの意図したデータ形式で測定されなかった。  
                    goto End;
                }
                target.Date = new DateTime(targetProperty.date[0], targetProperty.date[1], targetProperty.date[2], targetProperty.date[3], targetProperty.date[4], targetProperty.date[5]);
                target.ColorData.Date = target.Date;
                target.Group = targetProperty.group_list.ToList<int>();
                target.Name = StringFromByteArray(targetProperty.name);

                // ToApiDataTypesM6 gives the API data types for the chosen direction; their order
                // fixes the order of the lists in target.Data and of the SetColorValue calls.
                var apiDataTypes = ToApiDataTypesM6(irradiationDirection);
                if (apiDataTypes == null)
                {
                    result = ErrorDefine.KmErInvalidParameter;  // 25:文引数エラーです。
                    goto End;
                }

                // The dictionary is replaced and holds only the requested direction.
                target.Data = new Dictionary<IrradiationDirection, List<List<double>>>();
                target.Data[irradiationDirection] = new List<List<double>>();

                foreach (var apiDataType in apiDataTypes)
                {
                    CMMISDK_Data colorData = new CMMISDK_Data();
                    result = CMMISDK_API.CMMISDK_GetTargetData(instrumentNumber.Value, (int)apiDataType, ref colorData);
                    if (ErrorDefine.IsNormalCode(result) == false )
                    {
                        // A failing read ends the call with the lists from earlier types already
                        // in target.Data, but Mode and Area not yet set.
                        goto End;
                    }
                    List<double> oneData = colorData.data.ToList();
                    oneData.RemoveRange(31, 8);
                    target.Data[irradiationDirection].Add(oneData);
                }

                // result here is the code of the last read; if the type list were empty it would
                // still hold the successful GetTargetProperty code.
                if (ErrorDefine.IsNormalCode(result))
                {
                    // Per-angle colour values are computed only for colour spaces other than
                    // COLOR_MUNSELL_C and COLOR_DEFAULT; AllAngleValue is reset before the
                    // SetColorValue calls, one per stored list.
                    if (target.ColorData.ColorModeId != ColorSpace.COLOR_MUNSELL_C && target.ColorData.ColorModeId != ColorSpace.COLOR_DEFAULT)
                    {
                        target.ColorData.AllAngleValue = new List<Dictionary<string, double>>();
                        target.Data[irradiationDirection].ForEach(data => SetColorValue(target.ColorData, data, comPort));
                    }
                    // Mode and Area are set only after every read succeeded, whereas GetTargetData
                    // sets them before reading data.
                    target.Mode = (MeasCondMode)targetProperty.meas_mode;
                    target.Area = (MeasArea)targetProperty.meas_area;
                }

            End:
                return ReturnMessageFromErrorCode(result, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        /// <summary>
        /// ToleranceTypeを生成する
        /// </summary>
        /// <param name="model">測定器種識別</param>
        /// <param name="dataForm">標準文書情報</param>
        /// <returns>ToleranceType</returns>
        protected _CMMISDK_ToleranceType? CreateToleranceType(InstrumentModel model, DataForm dataForm)
        {
            // Returns null for any combination it cannot map, and both callers turn that into code
            // 25. On CM_M6, DataType values 3 to 8 and the direction pick one of 18 consecutive
            // types: left starts at 0, right at 6, average at 12. For example DataType 5 with
            // RIGHT_DIRECTION gives 6 + 5 - 3 = 11. CM_25cG maps only NO_PARAM; every other model
            // maps only SC_SCI and SC_SCE.
            return model switch
            {
                InstrumentModel.CM_25cG => dataForm.DataType switch
                {
                    DataType.NO_PARAM => _CMMISDK_ToleranceType.TOLETYPE_SPEC,
                    _                 => default(_CMMISDK_ToleranceType?),
                },
                InstrumentModel.CM_M6 => (int)dataForm.DataType switch
                {
                     < 3 or > 8  => default(_CMMISDK_ToleranceType?),  // 無効なデータタイプ
                    var dataType => dataForm.IrradiationDirection switch
                    {
                        IrradiationDirection.LEFT_DIRECTION => (_CMMISDK_ToleranceType)(0  + dataType - 3),
                        IrradiationDirection.RIGHT_DIRECTION=> (_CMMISDK_ToleranceType)(6  + dataType - 3),
                        IrradiationDirection.AVERAGE        => (_CMMISDK_ToleranceType)(12 + dataType - 3),
                        _                                   => default(_CMMISDK_ToleranceType?),
                    }
                },
                _ => dataForm.DataType switch
                {
                    DataType.SC_SCI => _CMMISDK_ToleranceType.TOLETYPE_SPEC,
                    DataType.SC_SCE => _CMMISDK_ToleranceType.TOLETYPE_SCE,
                    _               => default(_CMMISDK_ToleranceType?),
                },
            };
        }
        /// <summary>
        /// 標準文書許容差情報設定（全ての許容差情報設定を対象にする）
        /// </summary>
        /// <remarks>
        /// Targetの許容差情報を設定する
        /// </remarks>
        /// <param name="num">文書番号</param>
        /// <param name="numObsIll">観測条件番号</param>
        /// <param name="dataForm">文書番号の標準文書情報で指定したデータ形式</param>
        /// <param name="tolerance">許容差情報</param>
        /// <returns name="returnCode">
        /// 0x0000(NO_ERROR):処理正常<br/>
        /// 0x0019(ERR_ARGUMENT):文引数エラー<br/>
        /// 0x00c8(ERR_PROCESSING_FAIL):処理エラー<br/>
        /// 0x006e(DEVICE_ERR):装置エラー<br/>
        /// 0x01f5(ERR_DATA); //データエラー<br/>
        /// </returns>
        public ReturnMessage SetToleranceForTarget(int num, int numObsIll, DataForm dataForm, ToleranceData tolerance, int comPort = 0)
        {
            try
            {
                int result;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    result = ErrorCodeFromComPort(comPort);
                    goto End;
                }

                result = ErrorDefine.KmEr;  // 200:処理エラー
                // A null or empty tolerance map is rejected before the model lookup and before any
                // device call.
                if (tolerance.Tolerance == null || tolerance.Tolerance.Any() == false)
                {
                     result = ErrorDefine.KmErInvalidParameter;  // 25:入力パラメータエラー
                     goto End;
                }

                var model = InstrumentModelFromInstrumentNumber( instrumentNumber.Value );
                // The tolerance type depends on both the model and the caller's DataForm, and must
                // be known before any item is written.
                var toleranceType = CreateToleranceType(model.Value, dataForm);
                if (toleranceType == null)
                {
                    result = ErrorDefine.KmErInvalidParameter;  // IrradiationDirection に設定できない値が指定された。
                    goto End;
                }
                    
                // Each value is scaled by ApiToleranceRatio for its ID and rounded half away from
                // zero to the integer the API takes; for example 0.125 with a ratio of 100 becomes
                // 12.5 and then 13.
                var apiTolerance = tolerance.Tolerance.ToDictionary(
                    pair => pair.Key,
                    pair => new CMMISDK_ToleranceData {
                        upper_enable = pair.Value.Upper_enable,
                        upper_value  = (int)Math.Round(pair.Value.Upper_value * ApiToleranceRatio((_CMMISDK_ToleranceId)pair.Key), MidpointRounding.AwayFromZero),
                        lower_enable = pair.Value.Lower_enable,
                        lower_value  = (int)Math.Round(pair.Value.Lower_value * ApiToleranceRatio((_CMMISDK_ToleranceId)pair.Key), MidpointRounding.AwayFromZero)
                    });

                // After scaling, an item with both limits enabled and equal integers is rejected
                // with code 25 before anything is loaded or written; for example 0.125 and 0.13
                // with ratio 100 both become 13.
                if (apiTolerance.Where(pair => pair.Value.lower_enable != 0 && pair.Value.upper_enable != 0 && pair.Value.lower_value == pair.Value.upper_value).Any())
                {
                    result = ErrorDefine.KmErInvalidParameter;
                    goto End;
                }

                result = CMMISDK_API.CMMISDK_LoadTargetInfo( instrumentNumber.Value, num );
                // IsNormalOrNoDataCode lets a target with no stored tolerance info still be
                // written; any other load code skips the writes and is returned.
                if (ErrorDefine.IsNormalOrNoDataCode(result))
                {
                    foreach (var pair in apiTolerance)
                    {
                        var toleranceData = pair.Value;
                        result = CMMISDK_API.CMMISDK_SetToleranceForTarget( instrumentNumber.Value, (int)toleranceType.Value, numObsIll, pair.Key, ref toleranceData);
                        
                        if (ErrorDefine.IsNormalCode(result) == false )
                        {
                            // The first failing item stops the loop and SaveTargetInfo is not
                            // called for this run; its code is the one returned.
                            break;
                        }
                    }                    
                    if (ErrorDefine.IsNormalCode(result))
                    {
                        // Saving happens once, after every item was set, and its code becomes the
                        // returned result.
                        result = CMMISDK_API.CMMISDK_SaveTargetInfo( instrumentNumber.Value, num );
                        ErrorDefine.IsNormalCode(result);
                    }
                }

            End:
                return ReturnMessageFromErrorCode(result, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        /// <summary>
        /// 標準文書許容差情報取得
        /// </summary>
        /// <remarks>
        /// Targetの許容差情報を取得する
        /// </remarks>
        /// <param name="num">文書番号</param>
        /// <param name="numObsIll">観測条件番号</param>
        /// <param name="dataForm">文書番号の標準文書情報で指定したデータ形式</param>
        /// <param name="tolerance">許容差情報</param>
        /// <returns name="returnCode">
        /// 0x0000(NO_ERROR):処理正常<br/>
        /// 0x0019(ERR_ARGUMENT):文引数エラー<br/>
        /// 0x00c8(ERR_PROCESSING_FAIL):処理エラー<br/>
        /// 0x006e(DEVICE_ERR):装置エラー<br/>
        /// 0x01f5(ERR_DATA); //データエラー<br/>
        /// </returns>
        public ReturnMessage GetToleranceForTarget(int num, int numObsIll, DataForm dataForm, ToleranceData tolerance, int comPort = 0)
        {
            try
            {
                int result;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    result = ErrorCodeFromComPort(comPort);
                    goto End;
                }
                // Only the keys already in the caller's map are read, so the caller chooses which
                // items to fetch by filling the map beforehand.
                if (tolerance.Tolerance == null || tolerance.Tolerance.Any() == false)
                {
                    result = ErrorDefine.KmErInvalidParameter;  // 25:入力パラメータエラー
                    goto End;
                }

                var model = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                // The same CreateToleranceType mapping as SetToleranceForTarget is used, so a read
                // addresses the same tolerance type that a write with the same model and DataForm
                // would.
                var toleranceType = CreateToleranceType(model.Value, dataForm);
                if (toleranceType == null)
                {
                  result = ErrorDefine.KmErInvalidParameter;  // IrradiationDirection に設定できない値が指定された。
                  goto End;
                }

                result = CMMISDK_API.CMMISDK_LoadTargetInfo(instrumentNumber.Value, num);
                // A no-data load still goes on to the reads; any other failing load code is
                // returned with the map unchanged.
                if (ErrorDefine.IsNormalOrNoDataCode(result))
                {
                    // Keys are copied first, so the loop walks a fixed set while it assigns into
                    // the same dictionary.
                    var toleranceId = tolerance.Tolerance.Keys.ToArray();
                    foreach (var key in toleranceId)
                    {
                        CMMISDK_ToleranceData toleranceData = new CMMISDK_ToleranceData();
                        result = CMMISDK_API.CMMISDK_GetToleranceForTarget(instrumentNumber.Value, (int)toleranceType.Value, numObsIll, key, ref toleranceData);
                        // If an item fails to read, the caller's entry for that key is left as it
                        // was and the loop stops, so result holds the code of the failing key.
                        if (ErrorDefine.IsNormalCode(result))
                        {
                            // Values are divided by the same ApiToleranceRatio that
                            // SetToleranceForTarget multiplies by, turning the API integers back
                            // into caller units; the enable flags are narrowed to byte.
                            tolerance.Tolerance[key] = new ToleranceParam
                            {
                                Upper_enable = (byte)toleranceData.upper_enable,
                                Upper_value  = toleranceData.upper_value / ApiToleranceRatio((_CMMISDK_ToleranceId)key),
                                Lower_enable = (byte)toleranceData.lower_enable,
                                Lower_value  = toleranceData.lower_value / ApiToleranceRatio((_CMMISDK_ToleranceId)key),
                            };
                        }
                        else
                        {
                            break;
                        }
                    }
                }

            End:
                return ReturnMessageFromErrorCode(result, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        /// <summary>
        /// 許容差項目情報設定
        /// </summary>
        /// <remarks>
        /// Targetの許容差項目情報を設定する
        /// </remarks>
        /// <param name="num">文書番号</param>
        /// <param name="tolerance">許容差項目の状態</param>
        /// <returns>
        ///         0x0000=NO_ERROR            (処理正常)<br/>
        ///         0x0019=ERR_ARGUMENT        (引数エラー)<br/>
        ///         0x0020=NO_SUPPORT          (CM-25cGに対応していません）<br/>
        ///         0x00c8=ERR_PROCESSING_FAIL (処理エラー)<br/>
        ///         第１パラメータ文書番号に 0 以下を指定した場合 または プロパティファイルの値が MAXを上回っている場合 エラーが返る<br/>
        /// </returns>
        public ReturnMessage SetSelectedToleranceForTarget( int num, List<ToleranceId> tolerance, int comPort = 0)
        {
            try
            {
                int result;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    result = ErrorCodeFromComPort(comPort);
                    goto End;
                }

                // The list must hold exactly ToleranceIdMax entries, one for each position of the
                // API selected array.
                if (tolerance.Count != ColorManagementMISDK.ToleranceIdMax)
                {
                    result = ErrorDefine.KmErInvalidParameter;  // 25:入力パラメータエラー
                    goto End;
                }

                var apiToleranceList = new CMMISDK_ToleranceList {
                    selected = new int[ColorManagementMISDK.ToleranceIdMax],
                };
                for (int i = 0; i < ColorManagementMISDK.ToleranceIdMax; ++i)
                {
                    // Each entry is converted with Convert.ToInt32 and stored at the same index,
                    // so list order is array order.
                    apiToleranceList.selected[i] = Convert.ToInt32(tolerance[i]);
                }

                // The target info is loaded before the selection is set and saved after it, so the
                // change is written back to document num; a no-data load is accepted.
                result = CMMISDK_API.CMMISDK_LoadTargetInfo( instrumentNumber.Value, num );
                if (ErrorDefine.IsNormalOrNoDataCode(result) == false)
                {
                    goto End;
                }
                    
                result = CMMISDK_API.CMMISDK_SetSelectedToleranceForTarget( instrumentNumber.Value, ref apiToleranceList ); 
                if (ErrorDefine.IsNormalCode(result) == false )
                {
                    goto End;
                }

                // The SaveTargetInfo code is the final result.
                result = CMMISDK_API.CMMISDK_SaveTargetInfo( instrumentNumber.Value, num );

            End:
                return ReturnMessageFromErrorCode(result, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        /// <summary>
        /// 許容差項目情報取得
        /// </summary>
        /// <remarks>
        /// Targetの許容差項目情報を設定する
        /// </remarks>
        /// <param name="num">文書番号</param>
        /// <param name="tolerance">許容差項目の状態</param>
        /// <returns>
        ///         0x0000=NO_ERROR            (処理正常)<br/>
        ///         0x0019=ERR_ARGUMENT        (引数エラー)<br/>
        ///         0x0020=NO_SUPPORT          (CM-25cGに対応していません）<br/>
        ///         0x00c8=ERR_PROCESSING_FAIL (処理エラー)<br/>
        ///         第１パラメータ文書番号に 0 以下を指定した場合 または プロパティファイルの値が MAXを上回っている場合 エラーが返る<br/>
        /// </returns>
        public ReturnMessage GetSelectedToleranceForTarget( int num, out List<ToleranceId> tolerance, int comPort = 0 )
        {
            // tolerance stays null unless the selection read succeeds, including when the port
            // lookup or the load fails or an exception is caught.
            tolerance = null;

            try
            {
                int result;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    result = ErrorCodeFromComPort(comPort);
                    goto End;
                }
                // The target info must be loaded before the selection is read; a no-data load
                // still goes on to the read.
                result = CMMISDK_API.CMMISDK_LoadTargetInfo(instrumentNumber.Value, num);
                if (ErrorDefine.IsNormalOrNoDataCode(result) == false)
                {
                    goto End;
                }
                CMMISDK_ToleranceList apiTolerance = new CMMISDK_ToleranceList();
                result = CMMISDK_API.CMMISDK_GetSelectedToleranceForTarget(instrumentNumber.Value, ref apiTolerance);
                if (ErrorDefine.IsNormalCode(result))
                {
                    tolerance = new List<ToleranceId>();
                    for (int i = 0; i < ColorManagementMISDK.ToleranceIdMax; ++i)
                    {
                        // Each of the ToleranceIdMax ints in selected is cast to ToleranceId in
                        // array order.
                        tolerance.Add((ToleranceId)apiTolerance.selected[i]);
                    }
                }

            End:
                return ReturnMessageFromErrorCode(result, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
    }
}
