/*
 * Reads and writes instrument settings through the native CMMISDK_API: active groups, group names,
 * tolerances, selected tolerance IDs, parametric coefficients, warning level and measurement mode.
 * Each public method resolves comPort to an instrument number, maps a port that does not resolve
 * to ErrorCodeFromComPort, sometimes rejects models or arguments, calls the API, and turns the
 * final integer code into a ReturnMessage. Any exception inside becomes ReturnMessageFromException
 * instead of reaching the caller. Tolerance, selected-tolerance and parametric methods call
 * CMMISDK_LoadDefaultInfo first, and the setters call CMMISDK_SaveDefaultInfo last, only after the
 * earlier steps pass their checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio.CMMISDK.API;

namespace Dradevio {
    // 操作する器機を指定する Setting 系 API
    public partial class ColorManagementMISDK {
        /// <summary>
        /// 指定グループの送出を可能にする
        /// </summary>
        /// <param name="numGroup">送出を可能にするグループ番号のリスト( 0～4 )</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage SetActiveGroup(List<int> numGroup, int comPort= default(int)) {
            // The try covers the whole body, so a throw from ArrayFromList, the model lookup or
            // the API wrapper returns an exception message instead of escaping to the caller.
            try {
                // UndefinedError is only a starting value; every branch below assigns result
                // before it is reported.
                int result= ColorManagementMISDK.UndefinedError;

                // Maps the port to the instrument number the API calls take; null means the port
                // did not resolve, and ErrorCodeFromComPort then chooses the code to report.
                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    // The listed models and an unknown model (null) share one NotSupportedError
                    // branch; every other model goes on to the API.
                    switch (InstrumentModelFromInstrumentNumber(instrumentNumber.Value)) {
                    case null:
                    case InstrumentModel.CM_M6:
                    case InstrumentModel.CM_36dG:
                    case InstrumentModel.CM_36d:
                    case InstrumentModel.CM_3630A:
                    case InstrumentModel.CM_3700APlus:
                    case InstrumentModel.CM_3700AUPlus:
                        result= ColorManagementMISDK.NotSupportedError;
                        break;
                    default:
                        // A null or empty list is rejected before anything is sent; otherwise the
                        // numbers are packed into an array of MaxGrupeListSize slots through
                        // ArrayFromList.
                        if ((numGroup != null) && numGroup.Any()) {
                            CMMISDK_GroupList groupList = new CMMISDK_GroupList { group = ArrayFromList(numGroup, ColorManagementMISDK.MaxGrupeListSize) };
                            result= CMMISDK_API.CMMISDK_SetActiveGroup(instrumentNumber.Value, ref groupList);
                            ErrorDefine.IsNormalCode(result);
                        } else {
                            result= ColorManagementMISDK.NoParameterError;
                        }
                        break;
                    }
                }

                // Every path ends here, so the message reflects the last code assigned to result,
                // whether it came from the port lookup, a check or the API.
                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                // Exceptions are turned into a ReturnMessage rather than rethrown, so callers
                // handle one result shape.
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 現在送出設定のグループを取得する
        /// </summary>
        /// <param name="numGroup">グループ番号リスト</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage GetActiveGroup(out List<int> numGroup, int comPort= default(int)) {
            // Set before the try so the out parameter is null on every path that does not finish a
            // successful read, including exceptions.
            numGroup= null;
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    // Same unsupported-model list as SetActiveGroup; keep the two in step when a
                    // model is added.
                    switch (InstrumentModelFromInstrumentNumber(instrumentNumber.Value)) {
                    case null:
                    case InstrumentModel.CM_M6:
                    case InstrumentModel.CM_36dG:
                    case InstrumentModel.CM_36d:
                    case InstrumentModel.CM_3630A:
                    case InstrumentModel.CM_3700APlus:
                    case InstrumentModel.CM_3700AUPlus:
                        result= ColorManagementMISDK.NotSupportedError;
                        break;
                    default:
                        CMMISDK_GroupList groupList= new CMMISDK_GroupList();
                        result= CMMISDK_API.CMMISDK_GetActiveGroup(instrumentNumber.Value, ref groupList);
                        if (ErrorDefine.IsNormalCode(result)) {
                            // Copies the whole group array the API filled, so the list length is
                            // that array's length.
                            numGroup= groupList.group.ToList();
                        }
                        break;
                    }
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     グループ名を登録する
        /// </summary>
        /// <param name="numGroup">グループ番号</param>
        /// <param name="name">グループ名</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage SetGroupName(int numGroup, string name, int comPort= default(int)) {
            // Unlike the active-group methods there is no model check and no range check on
            // numGroup; any invalid group is left to the API's return code.
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    // The name is encoded into a GroupNameBufferSize-byte buffer, the fixed size
                    // the API struct carries.
                    CMMISDK_Group apiData= new CMMISDK_Group { name= ByteArrayFromString(name, ColorManagementMISDK.GroupNameBufferSize, true) };
                    result= CMMISDK_API.CMMISDK_SetGroupName(instrumentNumber.Value, numGroup, ref apiData);
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     グループ名を取得する
        /// </summary>
        /// <param name="numGroup">グループ番号</param>
        /// <param name="name">グループ名</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage GetGroupName(int numGroup, out string name, int comPort= default(int)) {
            // Reset before the try so name is null on any failure or exception.
            name= null;
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    // A fresh struct is passed by ref for the API to fill.
                    CMMISDK_Group apiData= new CMMISDK_Group();
                    result= CMMISDK_API.CMMISDK_GetGroupName(instrumentNumber.Value, numGroup, ref apiData);
                    if (ErrorDefine.IsNormalCode(result)) {
                        // Decoded only on a normal code; otherwise name stays null.
                        name= StringFromByteArray(apiData.name);
                    }
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     一括でグループ名を登録する
        /// </summary>
        /// <param name="groupList">グループ番号</param>
        /// <param name="name">グループ名の一覧</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage SetMultipleGroupName(int groupList, List<string> name, int comPort= default(int)) {
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    switch (InstrumentModelFromInstrumentNumber(instrumentNumber.Value)) {
                    case null:
                    case InstrumentModel.CM_M6:
                    case InstrumentModel.CM_36dG:
                    case InstrumentModel.CM_36d:
                    case InstrumentModel.CM_3630A:
                    case InstrumentModel.CM_3700APlus:
                    case InstrumentModel.CM_3700AUPlus:
                        result= ColorManagementMISDK.NotSupportedError;
                        break;
                    default:
                        // All argument checks run before any API call, so a rejected call leaves
                        // the instrument untouched.
                        if ((name == null) || !name.Any() || (name.Count > ColorManagementMISDK.ItemNameMaxCount)) {
                            // name が nullか、要素数が0か、要素数が10より大きい場合
                            result= ColorManagementMISDK.NoParameterError;
                        } else if ((groupList < 0) || (groupList >= ColorManagementMISDK.GroupBufferSize)) {
                            // groupList picks one block of ItemNameMaxCount names inside the
                            // shared table; it must be 0 to GroupBufferSize - 1 so the offsets
                            // computed below stay inside apiData.name.
                            result= ColorManagementMISDK.NoParameterError;
                        } else {
                            CMMISDK_GroupAll apiData = new CMMISDK_GroupAll();
                            // The whole name table is read first so the write-back below keeps
                            // every other group's names; only the targeted block is overwritten.
                            result= CMMISDK_API.CMMISDK_GetMultipleGroupName(instrumentNumber.Value, ref apiData);
                            if (ErrorDefine.IsNormalCode(result)) {
                                // Each name becomes a fixed-size buffer paired with its position
                                // in the list, and that position picks its slot in the block.
                                name.Select(n => ByteArrayFromString(n, ColorManagementMISDK.GroupNameBufferSize, true))
                                    .Select((buf, index) => new { buf, index })
                                    .ToList()
                                    .ForEach((bufInfo) => {
                                        // Positions past ItemNameMaxCount are skipped; the count
                                        // check above already keeps every index below it.
                                        if (bufInfo.index >= ItemNameMaxCount) { return; }
                                        // Byte offset of this slot: with B = GroupNameBufferSize
                                        // and N = ItemNameMaxCount, group 2 slot 3 starts at B *
                                        // (2N + 3), just after two full groups and three names.
                                        int startIndex= ColorManagementMISDK.GroupNameBufferSize * ((groupList * ColorManagementMISDK.ItemNameMaxCount) + bufInfo.index);

                                        // Exactly one buffer length is copied. When fewer names
                                        // than ItemNameMaxCount are given, the later slots of the
                                        // block keep the values read from the instrument.
                                        Array.Copy(bufInfo.buf, 0, apiData.name, startIndex, ColorManagementMISDK.GroupNameBufferSize);
                                    });
                                // Writes the whole table back; this runs only when the first read
                                // returned a normal code.
                                result= CMMISDK_API.CMMISDK_SetMultipleGroupName(instrumentNumber.Value, ref apiData);
                            }
                        }
                        break;
                    }
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     一括でグループ名を取得する
        /// </summary>
        /// <param name="groupList">グループ番号</param>
        /// <param name="name">グループ名の一覧</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage GetMultipleGroupName(int groupList, out List<string> name, int comPort= default(int)) {
            // Reset before the try so name is null on any failure or exception.
            name= null;
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    switch (InstrumentModelFromInstrumentNumber(instrumentNumber.Value)) {
                    case null:
                    case InstrumentModel.CM_M6:
                    case InstrumentModel.CM_36dG:
                    case InstrumentModel.CM_36d:
                    case InstrumentModel.CM_3630A:
                    case InstrumentModel.CM_3700APlus:
                    case InstrumentModel.CM_3700AUPlus:
                        result= ColorManagementMISDK.NotSupportedError;
                        break;
                    default:
                        // Only the group index needs checking here; it keeps the slice below
                        // inside the table.
                        if ((groupList < 0) || (groupList >= ColorManagementMISDK.GroupBufferSize)) {
                            result= ColorManagementMISDK.NoParameterError;
                        } else {
                            CMMISDK_GroupAll apiData= new CMMISDK_GroupAll();
                            // Reads the whole table, and only one group's block is extracted from
                            // it.
                            result= CMMISDK_API.CMMISDK_GetMultipleGroupName(instrumentNumber.Value, ref apiData);
                            if (ErrorDefine.IsNormalCode(result)) {
                                // Always yields ItemNameMaxCount strings, one per slot. It uses
                                // the same offset formula as SetMultipleGroupName, so a name
                                // written at one index reads back at the same index.
                                name= Enumerable.Range(0, ColorManagementMISDK.ItemNameMaxCount).Select((index) => {
                                                            int startIndex= ColorManagementMISDK.GroupNameBufferSize * ((groupList * ColorManagementMISDK.ItemNameMaxCount) + index);

                                                            // Skip and Take cut one GroupNameBufferSize-byte
                                                            // name out of the flat array before decoding.
                                                            return StringFromByteArray(apiData.name.Skip(startIndex).Take(ColorManagementMISDK.GroupNameBufferSize).ToArray());
                                                        })
                                                        .ToList();
                            }
                        }
                        break;
                    }
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     閾値の内部値への係数取得
        /// </summary>
        /// <param name="id">測色値ID</param>
        /// <returns>係数</returns>
        protected static double ApiToleranceRatio(_CMMISDK_ToleranceId id) {
            // The factor is 100 for every id; id is not consulted. Example: 0.125 becomes 12.5,
            // rounded away from zero to 13 on the way in, and 13 reads back as 0.13.
            return 100d;
        }

        /// <summary>
        ///     閾値設定
        /// </summary>
        /// <param name="numObsIll">視野・光源番号</param>
        /// <param name="dataForm">測色値種別</param>
        /// <param name="tolerance">閾値</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage SetTolerance(int numObsIll, DataForm dataForm, ToleranceData tolerance, int comPort= default(int)) {
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    result= ColorManagementMISDK.InternalError;

                    // A null or empty tolerance map is rejected before the model lookup.
                    if ((tolerance.Tolerance == null) || !tolerance.Tolerance.Any()) {
                        result= ColorManagementMISDK.NoParameterError;
                    } else {
                        // If this yields null, model.Value on the next line throws and the catch
                        // returns an exception message.
                        InstrumentModel? model= InstrumentModelFromInstrumentNumber(instrumentNumber.Value);

                        // CreateToleranceType maps the model and dataForm pair to the API's
                        // tolerance type; null means the pair is not accepted and is reported as
                        // NoParameterError.
                        _CMMISDK_ToleranceType? toleranceType= CreateToleranceType(model.Value, dataForm);
                        if (!(toleranceType != null)) {
                            result= ColorManagementMISDK.NoParameterError;
                        } else {
                            // Each key is the tolerance item ID, cast to _CMMISDK_ToleranceId only
                            // to get its ratio. Values are scaled by that ratio and rounded away
                            // from zero to integers.
                            Dictionary<int, CMMISDK_ToleranceData> apiToleranceList= tolerance.Tolerance.ToDictionary(
                                                                                                                        pair => pair.Key,
                                                                                                                        pair => new CMMISDK_ToleranceData {
                                                                                                                            upper_enable= pair.Value.Upper_enable,
                                                                                                                            upper_value= (int)Math.Round(pair.Value.Upper_value * ColorManagementMISDK.ApiToleranceRatio((_CMMISDK_ToleranceId)pair.Key), MidpointRounding.AwayFromZero),
                                                                                                                            lower_enable= pair.Value.Lower_enable,
                                                                                                                            lower_value= (int)Math.Round(pair.Value.Lower_value * ColorManagementMISDK.ApiToleranceRatio((_CMMISDK_ToleranceId)pair.Key), MidpointRounding.AwayFromZero),
                                                                                                                        }
                                                                                                                  );
                            // The check compares the scaled integers, so limits closer than the
                            // rounding step collide: 1.001 and 1.004 both become 100 and the call
                            // is rejected.
                            if (apiToleranceList.Where(pair => ((pair.Value.lower_enable != ColorManagementMISDK.ApiDisabled) &&
                                                                (pair.Value.upper_enable != ColorManagementMISDK.ApiDisabled) &&
                                                                (pair.Value.lower_value == pair.Value.upper_value)))
                                                .Any()) {
                                // 上限下限共に、有効かつ値が同じものが存在する場合
                                result= ColorManagementMISDK.NoParameterError;
                            } else {
                                // デフォルト情報読み込み
                                result= CMMISDK_API.CMMISDK_LoadDefaultInfo(instrumentNumber.Value);
                                // A no-data load still lets the tolerances be written, unlike
                                // GetTolerance, which needs a normal load.
                                if (ErrorDefine.IsNormalOrNoDataCode(result)) {
                                    // Items go to the API one at a time; the first failing code
                                    // stops the loop, items before it have already been passed,
                                    // and the save below is skipped.
                                    foreach (KeyValuePair<int, CMMISDK_ToleranceData> pair in apiToleranceList) {
                                        CMMISDK_ToleranceData toleranceData= pair.Value;
                                        result= CMMISDK_API.CMMISDK_SetTolerance(instrumentNumber.Value, (int)toleranceType.Value, numObsIll, pair.Key, ref toleranceData);
                                        if (!ErrorDefine.IsNormalCode(result)) {
                                            break; // エラー発生
                                        }
                                    }

                                    // The save runs only if every item call returned a normal
                                    // code; result then holds the last item's code.
                                    if (ErrorDefine.IsNormalCode(result)) {
                                        // デフォルト情報に反映
                                        result= CMMISDK_API.CMMISDK_SaveDefaultInfo(instrumentNumber.Value);
                                        ErrorDefine.IsNormalCode(result);
                                    }
                                }
                            }
                        }
                    }
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     閾値取得
        /// </summary>
        /// <param name="numObsIll">視野・光源番号</param>
        /// <param name="dataForm">測色値種別</param>
        /// <param name="tolerance">閾値</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage GetTolerance(int numObsIll, DataForm dataForm, ToleranceData tolerance, int comPort= default(int)) {
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else if ((tolerance.Tolerance == null) || !tolerance.Tolerance.Any()) {
                    result= ColorManagementMISDK.NoParameterError;
                } else {
                    InstrumentModel? model= InstrumentModelFromInstrumentNumber(instrumentNumber.Value);

                    _CMMISDK_ToleranceType? toleranceType= CreateToleranceType(model.Value, dataForm);
                    if (!(toleranceType != null)) {
                        result= ColorManagementMISDK.NoParameterError;
                    } else {
                        // デフォルト情報読み込み
                        result= CMMISDK_API.CMMISDK_LoadDefaultInfo(instrumentNumber.Value);
                        // Only a normal load goes on; a no-data result is returned as is and
                        // tolerance is left unchanged.
                        if (ErrorDefine.IsNormalCode(result)) {
                            // The keys are copied to an array first so the loop does not enumerate
                            // the collection it writes back into through the indexer.
                            int[] itemIdList= tolerance.Tolerance.Keys.ToArray();
                            int? failedResult= null;
                            foreach (int itemId in itemIdList) {
                                CMMISDK_ToleranceData apiData= new CMMISDK_ToleranceData();
                                result= CMMISDK_API.CMMISDK_GetTolerance(instrumentNumber.Value, (int)toleranceType.Value, numObsIll, itemId, ref apiData);
                                // A failed item keeps the caller's old value and the loop goes on.
                                // result then reports the first failed item, if any.
                                if (ErrorDefine.IsNormalCode(result)) {
                                    // Each entry is replaced by a new ToleranceParam scaled back
                                    // by the same ratio as SetTolerance, so 13 from the API
                                    // becomes 0.13; enable flags are narrowed to byte.
                                    tolerance.Tolerance[itemId]= new ToleranceParam {
                                        Upper_enable= (byte)apiData.upper_enable,
                                        Upper_value= apiData.upper_value / ColorManagementMISDK.ApiToleranceRatio((_CMMISDK_ToleranceId)itemId),
                                        Lower_enable= (byte)apiData.lower_enable,
                                        Lower_value= apiData.lower_value / ColorManagementMISDK.ApiToleranceRatio((_CMMISDK_ToleranceId)itemId),
                                    };
                                } else if (failedResult == null) {
                                    failedResult= result;
                                }
                            }
                            // When every item succeeded, result keeps the last item's normal code.
                            if (failedResult != null) {
                                result= failedResult.Value;
                            }
                        }
                    }
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     選択されている閾値ID設定
        /// </summary>
        /// <param name="tolerance">選択閾値</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage SetSelectedTolerance(List<ToleranceId> tolerance, int comPort= default(int)) {
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else if (tolerance.Count < ColorManagementMISDK.ToleranceIdMax) {
                    result= ColorManagementMISDK.NoParameterError;
                } else {
                    CMMISDK_ToleranceList apiData= new CMMISDK_ToleranceList { selected= new int[ColorManagementMISDK.ToleranceIdMax] };
                    for (int i= 0; i < ColorManagementMISDK.ToleranceIdMax; i++) {
                        // Convert.ToInt32 takes each ToleranceId's numeric value, the form the API
                        // array holds; GetSelectedTolerance casts it back.
                        apiData.selected[i]= Convert.ToInt32(tolerance[i]);
                    }

                    // デフォルト情報読み込み
                    result= CMMISDK_API.CMMISDK_LoadDefaultInfo(instrumentNumber.Value);
                    // The early returns skip SaveDefaultInfo, so nothing is saved unless both
                    // loading and setting pass; a no-data code counts as a pass for both.
                    if (!ErrorDefine.IsNormalOrNoDataCode(result)) {
                        return ReturnMessageFromErrorCode(result, instrumentNumber);
                    }

                    result= CMMISDK_API.CMMISDK_SetSelectedTolerance(instrumentNumber.Value, ref apiData);
                    if (!ErrorDefine.IsNormalOrNoDataCode(result)) {
                        return ReturnMessageFromErrorCode(result, instrumentNumber);
                    }

                    // デフォルト情報に反映
                    result= CMMISDK_API.CMMISDK_SaveDefaultInfo(instrumentNumber.Value);
                }

                // On the full path result is SaveDefaultInfo's code, reported without a further
                // check.
                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     選択されている閾値ID取得
        /// </summary>
        /// <param name="tolerance">選択閾値</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage GetSelectedTolerance(out List<ToleranceId> tolerance, int comPort= default(int)) {
            // Reset before the try so tolerance is null on any failure or exception.
            tolerance= null;
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    // デフォルト情報読み込み
                    result= CMMISDK_API.CMMISDK_LoadDefaultInfo(instrumentNumber.Value);
                    // Unlike the setter, a no-data load ends the call here with that code, and
                    // tolerance stays null.
                    if (!ErrorDefine.IsNormalCode(result)) {
                        return ReturnMessageFromErrorCode(result, instrumentNumber);
                    }

                    CMMISDK_ToleranceList apiData= new CMMISDK_ToleranceList();
                    result= CMMISDK_API.CMMISDK_GetSelectedTolerance(instrumentNumber.Value, ref apiData);
                    if (ErrorDefine.IsNormalCode(result)) {
                        tolerance= new List<ToleranceId>();
                        // Always yields exactly ToleranceIdMax entries; each value is cast without
                        // checking that it names a defined ToleranceId member.
                        for (int i= 0; i < ColorManagementMISDK.ToleranceIdMax; i++) {
                            tolerance.Add((ToleranceId)apiData.selected[i]);
                        }
                    }
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     パラメトリック係数設定
        /// </summary>
        /// <param name="dataForm">測色値種別</param>
        /// <param name="parametric">パラメトリック係数</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage SetParametric(DataForm dataForm, ParametricCoef parametric, int comPort= default(int)) {
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    // デフォルト情報読み込み
                    result= CMMISDK_API.CMMISDK_LoadDefaultInfo(instrumentNumber.Value);
                    // The load runs before the model lookup, and a no-data result is accepted.
                    if (ErrorDefine.IsNormalOrNoDataCode(result)) {
                        InstrumentModel? model= InstrumentModelFromInstrumentNumber(instrumentNumber.Value);

                        // Same model and dataForm mapping as SetTolerance; a null model makes
                        // model.Value throw into the catch.
                        _CMMISDK_ToleranceType? toleranceType= CreateToleranceType(model.Value, dataForm);
                        if (!(toleranceType != null)) {
                            result= ColorManagementMISDK.NoParameterError;
                        } else {
                            CMMISDK_ParametricCoef apiData= new CMMISDK_ParametricCoef {
                                coef= ArrayFromList(parametric.CMC, ColorManagementMISDK.ParametricCoefCount),
                            };
                            // Coefficient sets are written in a fixed order: CMC, ΔE94, then ΔE00.
                            // Each is sent only if the one before returned a normal code, and a
                            // failure ends the chain with that code and skips the save.
                            result= CMMISDK_API.CMMISDK_SetParametric(instrumentNumber.Value, (int)toleranceType.Value, (int)_CMMISDK_ParametricId.PARAMETRIC_ID_CMC, ref apiData);
                            if (ErrorDefine.IsNormalCode(result)) {
                                apiData= new CMMISDK_ParametricCoef {
                                    coef= ArrayFromList(parametric.DeltaE94, ColorManagementMISDK.ParametricCoefCount),
                                };
                                result= CMMISDK_API.CMMISDK_SetParametric(instrumentNumber.Value, (int)toleranceType.Value, (int)_CMMISDK_ParametricId.PARAMETRIC_ID_DE94, ref apiData);
                                if (ErrorDefine.IsNormalCode(result)) {
                                    apiData= new CMMISDK_ParametricCoef {
                                        coef= ArrayFromList(parametric.DeltaE00, ColorManagementMISDK.ParametricCoefCount),
                                    };
                                    result= CMMISDK_API.CMMISDK_SetParametric(instrumentNumber.Value, (int)toleranceType.Value, (int)_CMMISDK_ParametricId.PARAMETRIC_ID_DE00, ref apiData);
                                    if (ErrorDefine.IsNormalCode(result)) {
                                        // A fourth set is written only for models
                                        // IsParametricE94SP accepts; for other models result still
                                        // holds the ΔE00 code, so the save below runs.
                                        if (ColorManagementMISDK.IsParametricE94SP(model)) {
                                            apiData= new CMMISDK_ParametricCoef {
                                                coef= ArrayFromList(parametric.DeltaE94SP, ColorManagementMISDK.ParametricCoefCount),
                                            };
                                            result= CMMISDK_API.CMMISDK_SetParametric(instrumentNumber.Value, (int)toleranceType.Value, (int)ColorManagementMISDK.ApiParametricCoefTypeDeltaE94SP, ref apiData);
                                        }

                                        // Reached with the ΔE00 or ΔE94SP code; the save runs only
                                        // when that code is normal.
                                        if (ErrorDefine.IsNormalCode(result)) {
                                            // デフォルト情報に反映
                                            result= CMMISDK_API.CMMISDK_SaveDefaultInfo(instrumentNumber.Value);
                                            ErrorDefine.IsNormalCode(result);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     パラメトリック係数取得
        /// </summary>
        /// <param name="dataForm">測色値種別</param>
        /// <param name="parametric">パラメトリック係数</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage GetParametric(DataForm dataForm, ParametricCoef parametric, int comPort= default(int)) {
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    // デフォルト情報読み込み
                    result= CMMISDK_API.CMMISDK_LoadDefaultInfo(instrumentNumber.Value);
                    // A normal load is required; a no-data result is returned unchanged and
                    // parametric is left untouched.
                    if (ErrorDefine.IsNormalCode(result)) {
                        InstrumentModel? model= InstrumentModelFromInstrumentNumber(instrumentNumber.Value);

                        _CMMISDK_ToleranceType? toleranceType= CreateToleranceType(model.Value, dataForm);
                        if (!(toleranceType != null)) {
                            result= ColorManagementMISDK.NoParameterError;
                        } else {
                            CMMISDK_ParametricCoef apiData= new CMMISDK_ParametricCoef();
                            // Reads follow the same order as SetParametric and fill parametric
                            // field by field, so a failure partway leaves earlier fields updated
                            // and later ones as the caller passed them.
                            result= CMMISDK_API.CMMISDK_GetParametric(instrumentNumber.Value, (int)toleranceType.Value, (int)_CMMISDK_ParametricId.PARAMETRIC_ID_CMC, ref apiData);
                            if (ErrorDefine.IsNormalCode(result)) {
                                parametric.CMC= apiData.coef.ToList();

                                apiData= new CMMISDK_ParametricCoef();
                                result= CMMISDK_API.CMMISDK_GetParametric(instrumentNumber.Value, (int)toleranceType.Value, (int)_CMMISDK_ParametricId.PARAMETRIC_ID_DE94, ref apiData);
                                if (ErrorDefine.IsNormalCode(result)) {
                                    parametric.DeltaE94= apiData.coef.ToList();

                                    apiData= new CMMISDK_ParametricCoef();
                                    result= CMMISDK_API.CMMISDK_GetParametric(instrumentNumber.Value, (int)toleranceType.Value, (int)_CMMISDK_ParametricId.PARAMETRIC_ID_DE00, ref apiData);
                                    if (ErrorDefine.IsNormalCode(result)) {
                                        parametric.DeltaE00= apiData.coef.ToList();
                                        // DeltaE94SP is read only for models IsParametricE94SP
                                        // accepts; otherwise it keeps the caller's value and
                                        // result is the ΔE00 code.
                                        if (ColorManagementMISDK.IsParametricE94SP(model)) {
                                            apiData= new CMMISDK_ParametricCoef();
                                            result= CMMISDK_API.CMMISDK_GetParametric(instrumentNumber.Value, (int)toleranceType.Value, (int)ColorManagementMISDK.ApiParametricCoefTypeDeltaE94SP, ref apiData);
                                            if (ErrorDefine.IsNormalCode(result)) {
                                                parametric.DeltaE94SP= apiData.coef.ToList();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     警告レベルを設定する
        /// </summary>
        /// <param name="level">結果表示の警告レベル( -1:無効、-1以外:有効 )</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage SetWarningLevel(int level, int comPort= default(int)) {
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    // The level goes to the API unchecked, and no model check applies.
                    result= CMMISDK_API.CMMISDK_SetWarningLevel(instrumentNumber.Value, level);
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     警告レベルを取得する
        /// </summary>
        /// <param name="level">結果表示の警告レベル( -1:無効、-1以外:有効 )</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage GetWarningLevel(out int level, int comPort= default(int)) {
            // Reset before the try; on success the API writes the level straight into it through
            // the ref argument.
            level= default(int);
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    result= CMMISDK_API.CMMISDK_GetWarningLevel(instrumentNumber.Value, ref level);
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        ///     測定動作モードを設定する
        /// </summary>
        /// <param name="mode">測定動作モード</param>
        /// <param name="comPort">ポート番号</param>
        /// <returns>リターンメッセージ</returns>
        public ReturnMessage SetInstrumentMode(InstrumentMode mode, int comPort= default(int)) {
            try {
                int result= ColorManagementMISDK.UndefinedError;

                int? instrumentNumber= InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    result= ErrorCodeFromComPort(comPort);
                } else {
                    // The enum's numeric value is sent as is, with no model check or range check.
                    result= CMMISDK_API.CMMISDK_SetInstrumentMode(instrumentNumber.Value, (int)mode);
                }

                return ReturnMessageFromErrorCode(result, instrumentNumber);
            } catch (Exception e) {
                return ReturnMessageFromException(e);
            }
        }
    }
}
