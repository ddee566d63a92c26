/*
 * Wraps the CMMISDK_API calls for per-target tolerance coefficients, target filtering, target
 * protection and stored sample records, and turns each outcome into a ReturnMessage. Every public
 * method first maps comPort to an instrument number with InstrumentNumberFromComPort. Most then
 * map that number to an InstrumentModel, which decides which calls are allowed and how the data is
 * unpacked. Every outcome that is not an exception jumps to the CMMISDK_NET_END label, so the last
 * error code decides the message. Record numbers reach the API only through LoadTargetInfo,
 * LoadSampleInfo, SaveTargetInfo and the delete calls, so a load must come before the Get/Set
 * calls that follow it. ToMeasDataTypes, ToDataIds and DataLength describe the data sets each
 * model can hold.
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
        /// 各種判定用パラメータの設定（検体）
        /// </summary>
        /// <param name="num">対象とするターゲットNo.(1～10)</param>
        /// <param name="dataForm">ライティング有無や材料形態など指定</param>
        /// <param name="parametric">各種判定用パラメータ</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage SetParametricForTarget(int num, DataForm dataForm, ParametricCoef parametric, int comPort = 0)
        {
            // Any exception thrown in this block is converted by ReturnMessageFromException
            // instead of propagating. This includes the InvalidOperationException raised by
            // casting a null nullable model.
            try
            {
                // nError is assigned on every path before the jump to CMMISDK_NET_END, so the
                // return at the label always reports the code of the last step that ran.
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                // A port with no registered instrument stops here. The error code comes from
                // ErrorCodeFromComPort, and the message is built with a null instrument number.
                if (instrumentNumber == null)
                {
                    nError =  ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                // 登録番号から機種名を取得
                InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber((int)instrumentNumber);

                // データ形式を取得
                _CMMISDK_ToleranceType? toleranceType = CreateToleranceType((InstrumentModel)instrumentModel, dataForm);
                // The model is cast to non-nullable when it is passed to CreateToleranceType. An
                // unknown model therefore throws before this check and is reported through the
                // catch. This check only covers a model/dataForm pair that CreateToleranceType
                // maps to null.
                if (toleranceType == null)
                {
                    nError = (int)ErrorType.ERR_INVALIID_PARAM;
                    goto CMMISDK_NET_END;
                }

                // LoadTargetInfo is the first call that receives num, and the set calls that
                // follow take no target number. If the load fails, nothing is set and the load's
                // code is returned.
                nError = CMMISDK_API.CMMISDK_LoadTargetInfo((int)instrumentNumber, num);
                if (ErrorDefine.IsNormalCode(nError)) {
                    // Each coefficient set passes ParametricCoefCount as the count to ArrayFromList. The index in
                    // the set call selects the formula: 0 is CMC, 1 is ΔE94, 2 is ΔE00 and 3 is
                    // ΔE94SP.
                    CMMISDK_ParametricCoef tParaPSP = new CMMISDK_ParametricCoef() {coef = ArrayFromList(parametric.CMC, ColorManagementMISDK.ParametricCoefCount)};
                    // Each later set runs only if the one before it returned a normal code. A
                    // failure leaves the remaining formulas unset, skips SaveTargetInfo, and makes
                    // the failing code the result.
                    nError = CMMISDK_API.CMMISDK_SetParametricForTarget((int)instrumentNumber, (int)toleranceType, 0, ref tParaPSP);
                    if (ErrorDefine.IsNormalCode(nError)) {
                        CMMISDK_ParametricCoef tParaC = new CMMISDK_ParametricCoef() {coef = ArrayFromList(parametric.DeltaE94, ColorManagementMISDK.ParametricCoefCount)};
                        nError = CMMISDK_API.CMMISDK_SetParametricForTarget((int)instrumentNumber, (int)toleranceType, 1, ref tParaC);
                        if (ErrorDefine.IsNormalCode(nError)) {
                            CMMISDK_ParametricCoef tParaS = new CMMISDK_ParametricCoef() {coef = ArrayFromList(parametric.DeltaE00, ColorManagementMISDK.ParametricCoefCount)};
                            nError = CMMISDK_API.CMMISDK_SetParametricForTarget((int)instrumentNumber, (int)toleranceType, 2, ref tParaS);
                            if (ErrorDefine.IsNormalCode(nError)) {
                                // The fourth set (index 3) is sent only to models that
                                // IsParametricE94SP accepts. Other models go straight to the save
                                // call with three coefficient sets written.
                                if (IsParametricE94SP(instrumentModel))
                                {
                                    CMMISDK_ParametricCoef tCoef = new CMMISDK_ParametricCoef() {coef = ArrayFromList(parametric.DeltaE94SP, ColorManagementMISDK.ParametricCoefCount)};
                                    nError = CMMISDK_API.CMMISDK_SetParametricForTarget((int)instrumentNumber, (int)toleranceType, 3, ref tCoef);
                                    if (!ErrorDefine.IsNormalCode(nError))
                                    {
                                        goto CMMISDK_NET_END;
                                    }
                                }
                                // SaveTargetInfo is called with the same num, and only after every
                                // set call returned a normal code. Its code is then the method's
                                // result.
                                nError = CMMISDK_API.CMMISDK_SaveTargetInfo((int)instrumentNumber, num);
                                ErrorDefine.IsNormalCode(nError);
                            }
                        }
                    }
                }

            // Every path, success or failure, meets here. ReturnMessageFromErrorCode turns the
            // final nError and the possibly null instrument number into the message.
            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 各種判定用パラメータを設定したか検体登録
        /// </summary>
        /// <param name="num">対象とするターゲットNo.(1～10)</param>
        /// <param name="dataForm">ライティング有無や材料形態など指定</param>
        /// <param name="parametric">各種判定用パラメータ</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage GetParametricForTarget(int num, DataForm dataForm, ParametricCoef parametric, int comPort = 0)
        {
            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError = ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                // As in SetParametricForTarget, a null model throws on the cast in the next call
                // and is reported by the catch.
                InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber((int)instrumentNumber);

                _CMMISDK_ToleranceType? toleranceType = CreateToleranceType((InstrumentModel)instrumentModel, dataForm);
                if (toleranceType == null)
                {
                    nError = (int)ErrorType.ERR_INVALIID_PARAM;
                    goto CMMISDK_NET_END;
                }
                // The caller's parametric object is filled in place, and each list is replaced
                // only after its own get call succeeds. On a failure midway, the earlier lists
                // hold instrument values while the later ones keep whatever the caller passed in.
                nError = CMMISDK_API.CMMISDK_LoadTargetInfo((int)instrumentNumber, num);
                if (ErrorDefine.IsNormalCode(nError))
                {
                    // An empty struct is passed by ref for the API to fill. ToList then copies its
                    // coef array into a new list for the caller.
                    CMMISDK_ParametricCoef tParaPSP = new CMMISDK_ParametricCoef();
                    nError = CMMISDK_API.CMMISDK_GetParametricForTarget((int)instrumentNumber, (int)toleranceType, 0, ref tParaPSP);
                    if (ErrorDefine.IsNormalCode(nError))
                    {
                        parametric.CMC = tParaPSP.coef.ToList();
                        CMMISDK_ParametricCoef tParaC = new CMMISDK_ParametricCoef();
                        nError = CMMISDK_API.CMMISDK_GetParametricForTarget((int)instrumentNumber, (int)toleranceType, 1, ref tParaC);
                        if (ErrorDefine.IsNormalCode(nError))
                        {
                            parametric.DeltaE94 = tParaC.coef.ToList();
                            CMMISDK_ParametricCoef tParaS = new CMMISDK_ParametricCoef();
                            nError = CMMISDK_API.CMMISDK_GetParametricForTarget((int)instrumentNumber, (int)toleranceType, 2, ref tParaS);
                            if (ErrorDefine.IsNormalCode(nError))
                            {
                                parametric.DeltaE00 = tParaS.coef.ToList();

                                // DeltaE94SP is read only for models with the fourth set; for
                                // other models it is left as the caller supplied it. A failure on
                                // this read is still returned through nError.
                                if (IsParametricE94SP(instrumentModel))
                                {
                                    CMMISDK_ParametricCoef tCoef = new CMMISDK_ParametricCoef();
                                    nError = CMMISDK_API.CMMISDK_GetParametricForTarget((int)instrumentNumber, (int)toleranceType, 3, ref tCoef);
                                    if (ErrorDefine.IsNormalCode(nError)) parametric.DeltaE94SP = tCoef.coef.ToList();
                                }
                            }
                        }
                    }
                }

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Returns true only for CM_26d and CM_26dG, the models that get the fourth coefficient set
        /// (index 3) in both the set and get methods. A null model gives false.
        /// </summary>
        private static bool IsParametricE94SP(InstrumentModel? model)
        {
            if (model == null) return false;
            switch ((InstrumentModel)model)
            {
                case InstrumentModel.CM_26d:
                case InstrumentModel.CM_26dG: return true;
            }
            return false;
        }

        /// <summary>
        /// 指定フィルターによるターゲットの絞込みを設定
        /// </summary>
        /// <param name="index">フィルター名</param>
        /// <param name="numGroup">登録するグループ番号</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage SetTargetFilter(FilterIndex index, List<int> numGroup, int comPort = 0)
        {
            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError = ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber((int)instrumentNumber);
                // Here a null model is reported as ERR_INVALID_MODEL rather than through an
                // exception. The model is not used any further in this method.
                if (instrumentModel == null)
                {
                    nError = (int)ErrorType.ERR_INVALID_MODEL;
                    goto CMMISDK_NET_END;
                }

                // A null or empty numGroup is rejected with ERR_INVALIID_PARAM before the group
                // array is built or any API call is made.
                if (numGroup == null || !numGroup.Any())
                {
                    nError = (int)ErrorType.ERR_INVALIID_PARAM;
                    goto CMMISDK_NET_END;
                }
                
                // The group array is built by passing MaxGrupeListSize as the size to ArrayFromList.
                CMMISDK_GroupList tGroup = new CMMISDK_GroupList() { @group = ArrayFromList(numGroup, ColorManagementMISDK.MaxGrupeListSize) };

                // The filter is passed as its integer value. The API's code is the method's
                // result.
                nError = CMMISDK_API.CMMISDK_SetTargetFilter((int)instrumentNumber, (int)index, ref tGroup);
                ErrorDefine.IsNormalCode(nError);

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 指定フィルターによるターゲットの絞込み結果を取得
        /// </summary>
        /// <param name="index">フィルター名</param>
        /// <param name="numGroup">登録されているグループ番号</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage GetTargetFilter(out FilterIndex index, out List<int> numGroup, int comPort = 0)
        {
            // The out values are set before the try, so every failure, including an exception,
            // returns OFF and a null list.
            index = FilterIndex.OFF;
            numGroup = null;

            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError = ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber((int)instrumentNumber);
                // Only CM_M6 can read the filter back. Any other or unknown model gets
                // ERR_INVALID_MODEL and the out defaults.
                if (instrumentModel == null || (InstrumentModel)instrumentModel != InstrumentModel.CM_M6)
                {
                    nError = (int)ErrorType.ERR_INVALID_MODEL;
                    goto CMMISDK_NET_END;
                }

                int filter = 0;
                // filter starts at 0 and groups starts empty. Both are filled by the API by ref
                // and copied out only on a normal code.
                CMMISDK_GroupList groups = new CMMISDK_GroupList();
                nError = CMMISDK_API.CMMISDK_GetTargetFilter((int)instrumentNumber, ref filter, ref groups);
                if (ErrorDefine.IsNormalCode(nError))
                {
                    // The integer from the API is cast to FilterIndex with no range check.
                    // numGroup is a copy of the whole returned array; nothing here trims it to the
                    // groups that were set.
                    index = (FilterIndex)filter;
                    numGroup = groups.@group.ToList();
                }

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ターゲット保護機能設定
        /// </summary>
        /// <param name="protect">保護する場合：ON, 保護しない場合：OFF</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage SetTargetProtect(OnOff protect, int comPort = 0)
        {
            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError = ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                // No model check and no load call are made. The protect flag goes to the
                // instrument as its integer value, and the API's code is the result.
                nError = CMMISDK_API.CMMISDK_SetTargetProtect((int)instrumentNumber, (int)protect);

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ターゲット保護機能を取得
        /// </summary>
        /// <param name="protect">保護されている場合：ON, 保護されていない場合：OFF</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage GetTargetProtect(out OnOff protect, int comPort = 0)
        {
            protect = OnOff.OFF;

            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError = ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                // nProtect starts as OFF, and protect is updated only on a normal code, so any
                // failure reports OFF.
                int nProtect = (int)OnOff.OFF;
                nError = CMMISDK_API.CMMISDK_GetTargetProtect((int)instrumentNumber, ref nProtect);
                if (ErrorDefine.IsNormalCode(nError))
                {
                    protect = (OnOff)nProtect;
                }

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 記憶しているサンプル登録数を取得
        /// </summary>
        /// <param name="count">サンプル登録数</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage GetSampleCount(out int count, int comPort = 0)
        {
            // count starts at 0 but is then passed by ref straight to the API. This method does
            // not reset it when the API returns an error.
            count = 0;

            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError = ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                nError = CMMISDK_API.CMMISDK_GetSavedSampleCount((int)instrumentNumber, ref count);

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// サンプル登録データ削除
        /// </summary>
        /// <param name="num">対象とするサンプル登録No. 全件削除の場合：-1</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage DeleteSampleData(int num, int comPort = 0)
        {
            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError = ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                // -1 is the only special value, and it calls DeleteAllSampleData. Every other num,
                // including 0 and other negatives, goes unchecked to DeleteSampleData.
                if (num == -1)
                {
                    nError = CMMISDK_API.CMMISDK_DeleteAllSampleData((int)instrumentNumber);
                }
                else
                {
                    nError = CMMISDK_API.CMMISDK_DeleteSampleData((int)instrumentNumber, num);
                }

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 測色オブジェクトから任意のサンプル登録No.のデータを取得
        /// </summary>
        /// <param name="num">対象とするサンプル登録No</param>
        /// <param name="sample">取得したデータ</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage GetSampleData(int num, SampleData sample, int comPort = 0)
        {
            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError = ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                // 登録番号から機種名を取得
                InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber((int)instrumentNumber);
                // This overload accepts only CM_25cG and CM_M6, the two models the branches below
                // handle. Anything else, or an unknown model, gets ERR_INVALID_MODEL.
                if (instrumentModel == null || ((InstrumentModel)instrumentModel != InstrumentModel.CM_25cG && (InstrumentModel)instrumentModel != InstrumentModel.CM_M6))
                {
                    nError = (int)ErrorType.ERR_INVALID_MODEL;
                    goto CMMISDK_NET_END;
                }

                // ColorData must exist because the date and the computed colour values are written
                // into it. A null ColorData fails before any API call.
                if (sample.ColorData == null)
                {
                    nError = (int)ErrorType.ERR_INVALIID_PARAM;
                    goto CMMISDK_NET_END;
                }

                // LoadSampleInfo is the only call here that takes num. GetSampleProperty and
                // GetSampleData below take no record number.
                nError = CMMISDK_API.CMMISDK_LoadSampleInfo((int)instrumentNumber, num);
                if (ErrorDefine.IsNormalCode(nError))
                {
                    CMMISDK_SampleProperty tProperty = new CMMISDK_SampleProperty();
                    nError = CMMISDK_API.CMMISDK_GetSampleProperty((int)instrumentNumber, ref tProperty);
                    if (ErrorDefine.IsNormalCode(nError))
                    {
                        // The six date elements feed DateTime(year, month, day, hour, minute,
                        // second). An out-of-range element throws ArgumentOutOfRangeException,
                        // which the catch turns into the message. The same value is stored in both
                        // sample.Date and ColorData.Date.
                        DateTime date = sample.Date = new DateTime(tProperty.date[0], tProperty.date[1], tProperty.date[2], tProperty.date[3], tProperty.date[4], tProperty.date[5]);
                        sample.ColorData.Date = date;
                        sample.Name = StringFromByteArray(tProperty.name);
                        // Mode is set before the model branch because the CM_25cG branch uses it
                        // to decide which data blocks to request.
                        sample.Mode = (MeasCondMode)tProperty.meas_mode;

                        if ((InstrumentModel)instrumentModel == InstrumentModel.CM_25cG)
                        {
                            CMMISDK_Data tSpec = new CMMISDK_Data();
                            // The spectrum is requested unless the record is gloss-only. A failed
                            // request ends the method with that code.
                            if (sample.Mode != MeasCondMode.MeasModeGlossOnly)
                            {
                                nError = CMMISDK_API.CMMISDK_GetSampleData((int)instrumentNumber, (int)MeasDataType.DTYPE_SPEC, ref tSpec);
                                if (!ErrorDefine.IsNormalCode(nError))
                                {
                                    goto CMMISDK_NET_END;
                                }
                            }
                            else
                            {
                                // Gloss-only records get a zero-filled 39-element spectrum
                                // instead, so the later trim and colour calculation still receive
                                // a full-length list.
                                tSpec.data = new double[39];
                            }

                            CMMISDK_Data tGloss = new CMMISDK_Data();
                            // The gloss block is requested unless the record is colour-only. In
                            // any other mode both blocks are requested, and either failure ends
                            // the method.
                            if (sample.Mode != MeasCondMode.MeasModeColorOnly)
                            {
                                nError = CMMISDK_API.CMMISDK_GetSampleData((int)instrumentNumber, (int)MeasDataType.DTYPE_GLOSS, ref tGloss);
                                if (!ErrorDefine.IsNormalCode(nError))
                                {
                                    goto CMMISDK_NET_END;
                                }
                            }
                            else
                            {
                                // Colour-only records get a zero array here, so Gloss below
                                // becomes 0.0.
                                tGloss.data = new double[39];
                            }

                            // Only the first gloss element is kept, while Spec keeps every element
                            // that was returned.
                            sample.Data = new SpecData()
                            {
                                Spec = tSpec.data.ToList(),
                                Gloss = tGloss.data[0]
                            };
                            // For CM_25cG, the caller's DataForm is replaced with NO_PARAM values.
                            // On this model the data is not chosen by data type or irradiation
                            // direction.
                            sample.DataForm = new DataForm()
                            {
                                DataType = DataType.NO_PARAM,
                                IrradiationDirection = IrradiationDirection.NO_PARAM
                            };
                        }
                        else
                        {
                            // For CM_M6, the caller's DataForm selects the single data block. A
                            // null DataForm, or a DataType/IrradiationDirection pair that
                            // ToApiDataTypeM6 maps to null, gives ERR_INVALIID_PARAM.
                            if (sample.DataForm == null)
                            {
                                nError = (int)ErrorType.ERR_INVALIID_PARAM;
                                goto CMMISDK_NET_END;
                            }
                            _CMMISDK_DataType? dataType = ToApiDataTypeM6(sample.DataForm.DataType, sample.DataForm.IrradiationDirection);
                            if (dataType == null)
                            {
                                nError = (int)ErrorType.ERR_INVALIID_PARAM;
                                goto CMMISDK_NET_END;
                            }
                            CMMISDK_Data tData = new CMMISDK_Data();
                            nError = CMMISDK_API.CMMISDK_GetSampleData((int)instrumentNumber, (int)dataType, ref tData);
                            if (!ErrorDefine.IsNormalCode(nError))
                            {
                                goto CMMISDK_NET_END;
                            }
                            // Gloss is fixed at 0 on this branch, and Spec holds only the one
                            // requested block.
                            sample.Data = new SpecData()
                            {
                                Spec = tData.data.ToList(),
                                Gloss = 0
                            };
                        }

                        // For models that IsMeasurementDataSize31 accepts, RemoveRange(31, 8)
                        // drops the elements at indices 31 to 38, so a 39-value list becomes 31
                        // values. A list shorter than 39 throws ArgumentException, which is
                        // reported through the catch.
                        if (IsMeasurementDataSize31((InstrumentModel)instrumentModel))
                        {
                            sample.Data.Spec.RemoveRange(31, 8);
                        }
                        // Area and relation_target are written only after the data was read. An
                        // earlier failure leaves them unchanged, even though Date, Name and Mode
                        // may already have been updated.
                        sample.Area = (MeasArea)tProperty.meas_area;
                        sample.relation_target = tProperty.relation_target;

                        // SetColorValue receives the final, possibly trimmed spectrum because it
                        // runs after the trim.
                        SetColorValue(sample.ColorData, sample.Data.Spec, comPort);
                    }
                }

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// 測色オブジェクトから任意のサンプル登録No.のデータを取得
        /// </summary>
        /// <param name="num">対象とするサンプル登録No</param>
        /// <param name="sample">取得したデータ</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage GetSampleData(int num, SampleDataPack sample, int comPort = 0)
        {
            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError = ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                // 登録番号から機種名を取得
                InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber((int)instrumentNumber);
                // This overload serves any model that InstrumentModelFromInstrumentNumber
                // recognises. The model only decides which blocks are fetched and whether they are
                // trimmed.
                if (instrumentModel == null)
                {
                    nError = (int)ErrorType.ERR_INVALID_MODEL;
                    goto CMMISDK_NET_END;
                }

                nError = CMMISDK_API.CMMISDK_LoadSampleInfo((int)instrumentNumber, num);
                if (ErrorDefine.IsNormalCode(nError))
                {
                    CMMISDK_SampleProperty tProperty = new CMMISDK_SampleProperty();
                    nError = CMMISDK_API.CMMISDK_GetSampleProperty((int)instrumentNumber, ref tProperty);
                    if (ErrorDefine.IsNormalCode(nError))
                    {
                        // Each property field is cast into the pack. An invalid date throws and is
                        // reported through the catch.
                        sample.date = new DateTime(tProperty.date[0], tProperty.date[1], tProperty.date[2], tProperty.date[3], tProperty.date[4], tProperty.date[5]);
                        sample.meas_type = (MeasType)tProperty.meas_type;
                        sample.meas_mode = (MeasCondMode)tProperty.meas_mode;
                        sample.meas_area = (MeasArea)tProperty.meas_area;
                        sample.meas_angle = (MeasAngle)tProperty.meas_angle;
                        sample.l_direction = (LightDirection)tProperty.meas_ldirection;
                        sample.meas_scie = (MeasCondScie)tProperty.meas_scie;
                        sample.meas_uv = (MeasCondUv)tProperty.meas_uv;
                        sample.warning = (DataWarning)tProperty.warning;
                        sample.diagnosis = tProperty.diagnosis;
                        sample.relation_target = tProperty.relation_target;
                        sample.name = StringFromByteArray(tProperty.name);

                        // ToDataIds filters the model's data types by the record's own mode,
                        // SCI/SCE setting, light direction and UV setting, so only matching blocks
                        // are requested.
                        DataId[] tDataIds = ToDataIds((InstrumentModel)instrumentModel, sample.meas_mode, sample.meas_scie, sample.l_direction, sample.meas_angle, sample.meas_uv).ToArray();
                        // The dictionary is replaced on each call. The first failed read stops the
                        // loop, keeps the entries read so far, and returns that failure code. If
                        // the model lists no data types, the dictionary stays empty and the
                        // property call's normal code is returned.
                        sample.data = new Dictionary<DataId, List<double>>();
                        foreach (DataId dataId in tDataIds)
                        {
                            CMMISDK_Data tData = new CMMISDK_Data();
                            nError = CMMISDK_API.CMMISDK_GetSampleData((int)instrumentNumber, (int)dataId, ref tData);
                            if (!ErrorDefine.IsNormalCode(nError))
                            {
                                break;
                            }
                            sample.data[dataId] = tData.data.ToList();
                            // The trim is applied to each entry as it is stored, so for those
                            // models every list goes from 39 values to 31.
                            if (IsMeasurementDataSize31((InstrumentModel)instrumentModel)) {
                                sample.data[dataId].RemoveRange(31, 8);
                            }
                        }
                        ErrorDefine.IsNormalCode(nError);
                    }
                }

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Yields the model's types in ToMeasDataTypes order, each cast to DataId, skipping any
        /// type that the conditions below exclude.
        /// </summary>
        protected static IEnumerable<DataId> ToDataIds(InstrumentModel instrumentModel, MeasCondMode mode, MeasCondScie scie, LightDirection direction, MeasAngle angle, MeasCondUv uv)
        {
            foreach (MeasDataType type in ToMeasDataTypes(instrumentModel))
            {
                // Only the seven angle types go through the light-direction test. All other types
                // skip it.
                if (type == MeasDataType.DTYPE_L_ANGLE_45 ||
                    type == MeasDataType.DTYPE_L_ANGLE_75 ||
                    type == MeasDataType.DTYPE_L_ANGLE_110 ||
                    type == MeasDataType.DTYPE_R_ANGLE_M15 ||
                    type == MeasDataType.DTYPE_R_ANGLE_15 ||
                    type == MeasDataType.DTYPE_R_ANGLE_25 ||
                    type == MeasDataType.DTYPE_R_ANGLE_45)
                {
                    // With LDIRECTION_DP every angle type is kept. Otherwise the left side is 1
                    // when direction is not LDIRECTION_L. The right side is 0 for a type valued at
                    // most DTYPE_L_ANGLE_110, and 1 for one above that up to DTYPE_R_ANGLE_45. The
                    // type is skipped when the two sides differ. So with LDIRECTION_L only types
                    // at or below DTYPE_L_ANGLE_110 pass, and with any other direction only those
                    // above it pass.
                    if (direction != LightDirection.LDIRECTION_DP && ((direction != LightDirection.LDIRECTION_L ? 1 : 0) ^ (type <= MeasDataType.DTYPE_L_ANGLE_110 ? 0 : ((type <= MeasDataType.DTYPE_R_ANGLE_45 ? 1 : 0) != 0 ? 1 : 0))) != 0) continue;
                }

                // Gloss-only mode yields DTYPE_GLOSS alone. Every other type stops here, before
                // the SCI/SCE and UV filters.
                if (mode == MeasCondMode.MeasModeGlossOnly) {
                    if (type == MeasDataType.DTYPE_GLOSS) yield return (DataId)type;
                    continue;
                }
                // Colour-only mode skips DTYPE_GLOSS; every other type goes on to the SCI/SCE
                // and UV filters below.
                if (mode == MeasCondMode.MeasModeColorOnly) {
                    if (type == MeasDataType.DTYPE_GLOSS) continue;
                }

                // With SC_SCI every SCE-family type is dropped, and with SC_SCE the SCI UV types
                // are dropped. DTYPE_SPEC passes either way.
                if (scie == MeasCondScie.SC_SCI && (type == MeasDataType.DTYPE_SCE || type == MeasDataType.DTYPE_SCE_UVFULL || type == MeasDataType.DTYPE_SCE_UVADJ || type == MeasDataType.DTYPE_SCE_UVCUT)) continue;
                if (scie == MeasCondScie.SC_SCE && (type == MeasDataType.DTYPE_SCI_UVFULL || type == MeasDataType.DTYPE_SCI_UVCUT || type == MeasDataType.DTYPE_SCI_UVADJ)) continue;
                // Each UV setting keeps only its own pair: UV_100 keeps the UVFULL types,
                // UV_CUT400 the UVCUT types, and UV_ADJ the UVADJ types. For example, CM_26d with
                // SC_SCI and UV_100, in any mode other than gloss-only, yields only DTYPE_SPEC and
                // DTYPE_SCI_UVFULL.
                if (uv == MeasCondUv.UV_100 && (type == MeasDataType.DTYPE_SCI_UVCUT || type == MeasDataType.DTYPE_SCE_UVCUT || type == MeasDataType.DTYPE_SCI_UVADJ || type == MeasDataType.DTYPE_SCE_UVADJ)) continue;
                if (uv == MeasCondUv.UV_CUT400 && (type == MeasDataType.DTYPE_SCI_UVFULL || type == MeasDataType.DTYPE_SCE_UVFULL || type == MeasDataType.DTYPE_SCI_UVADJ || type == MeasDataType.DTYPE_SCE_UVADJ)) continue;
                if (uv == MeasCondUv.UV_ADJ && (type == MeasDataType.DTYPE_SCI_UVFULL || type == MeasDataType.DTYPE_SCE_UVFULL || type == MeasDataType.DTYPE_SCI_UVCUT || type == MeasDataType.DTYPE_SCE_UVCUT)) continue;

                yield return (DataId)type;
            }
        }

        /// <summary>
        /// Lists each model's data types in a fixed order, which ToDataIds and the sample read loop
        /// follow. A model with no case yields nothing.
        /// </summary>
        protected static IEnumerable<MeasDataType> ToMeasDataTypes(InstrumentModel instrumentModel)
        {
            switch (instrumentModel)
            {
                case InstrumentModel.CM_25cG:
                    yield return MeasDataType.DTYPE_GLOSS;
                    yield return MeasDataType.DTYPE_SPEC;
                    break;
                case InstrumentModel.CM_26dG:
                    yield return MeasDataType.DTYPE_GLOSS;
                    yield return MeasDataType.DTYPE_SPEC;
                    yield return MeasDataType.DTYPE_SCE;
                    yield return MeasDataType.DTYPE_SCI_UVFULL;
                    yield return MeasDataType.DTYPE_SCE_UVFULL;
                    yield return MeasDataType.DTYPE_SCI_UVCUT;
                    yield return MeasDataType.DTYPE_SCE_UVCUT;
                    yield return MeasDataType.DTYPE_SCI_UVADJ;
                    yield return MeasDataType.DTYPE_SCE_UVADJ;
                    break;
                case InstrumentModel.CM_26d:
                    yield return MeasDataType.DTYPE_SPEC;
                    yield return MeasDataType.DTYPE_SCE;
                    yield return MeasDataType.DTYPE_SCI_UVFULL;
                    yield return MeasDataType.DTYPE_SCE_UVFULL;
                    yield return MeasDataType.DTYPE_SCI_UVCUT;
                    yield return MeasDataType.DTYPE_SCE_UVCUT;
                    yield return MeasDataType.DTYPE_SCI_UVADJ;
                    yield return MeasDataType.DTYPE_SCE_UVADJ;
                    break;
                case InstrumentModel.CM_25d:
                case InstrumentModel.CM_23d:
                case InstrumentModel.CM_36d:
                case InstrumentModel.CM_17d:
                case InstrumentModel.CM_16d:
                    yield return MeasDataType.DTYPE_SPEC;
                    yield return MeasDataType.DTYPE_SCE;
                    break;
                case InstrumentModel.CM_M6:
                    yield return MeasDataType.DTYPE_GLOSS;
                    yield return MeasDataType.DTYPE_SPEC;
                    yield return MeasDataType.DTYPE_SCE;
                    yield return MeasDataType.DTYPE_L_ANGLE_45;
                    yield return MeasDataType.DTYPE_L_ANGLE_75;
                    yield return MeasDataType.DTYPE_L_ANGLE_110;
                    yield return MeasDataType.DTYPE_R_ANGLE_M15;
                    yield return MeasDataType.DTYPE_R_ANGLE_15;
                    yield return MeasDataType.DTYPE_R_ANGLE_25;
                    yield return MeasDataType.DTYPE_R_ANGLE_45;
                    yield return MeasDataType.DTYPE_SCI_UVFULL;
                    yield return MeasDataType.DTYPE_SCE_UVFULL;
                    yield return MeasDataType.DTYPE_SCI_UVCUT;
                    yield return MeasDataType.DTYPE_SCE_UVCUT;
                    yield return MeasDataType.DTYPE_SCI_UVADJ;
                    yield return MeasDataType.DTYPE_SCE_UVADJ;
                    yield return MeasDataType.DTYPE_TRA;
                    yield return MeasDataType.DTYPE_TEMP_SAMPLE;
                    break;
                case InstrumentModel.CM_36dG:
                    yield return MeasDataType.DTYPE_GLOSS;
                    yield return MeasDataType.DTYPE_SPEC;
                    yield return MeasDataType.DTYPE_SCE;
                    yield return MeasDataType.DTYPE_SCI_UVFULL;
                    yield return MeasDataType.DTYPE_SCE_UVFULL;
                    yield return MeasDataType.DTYPE_SCI_UVCUT;
                    yield return MeasDataType.DTYPE_SCE_UVCUT;
                    yield return MeasDataType.DTYPE_SCI_UVADJ;
                    yield return MeasDataType.DTYPE_SCE_UVADJ;
                    yield return MeasDataType.DTYPE_TRA;
                    break;
                case InstrumentModel.CM_3630A:
                    yield return MeasDataType.DTYPE_SPEC;
                    yield return MeasDataType.DTYPE_SCI_UVFULL;
                    yield return MeasDataType.DTYPE_SCI_UVCUT;
                    yield return MeasDataType.DTYPE_SCI_UVADJ;
                    break;
                case InstrumentModel.CM_3700APlus:
                    yield return MeasDataType.DTYPE_SPEC;
                    yield return MeasDataType.DTYPE_SCE;
                    yield return MeasDataType.DTYPE_TRA;
                    yield return MeasDataType.DTYPE_TEMP_SAMPLE;
                    yield return MeasDataType.DTYPE_TEMP_ENVIRONMENT;
                    break;
                case InstrumentModel.CM_3700AUPlus:
                    yield return MeasDataType.DTYPE_SPEC;
                    yield return MeasDataType.DTYPE_SCE;
                    yield return MeasDataType.DTYPE_TEMP_ENVIRONMENT;
                    break;
            }
        }

        /// <summary>
        /// Gives the value count for a model and data ID. CM_M6 gives 31 for every ID. SPEC and SCE
        /// give 31 on CM_25d, CM_26d, CM_23d, CM_17d and CM_16d. GLOSS gives 1 on CM_25cG and
        /// CM_26dG. Every other combination falls through to 39, including unlisted IDs of the
        /// handled models.
        /// </summary>
        protected static int DataLength(InstrumentModel instrumentModel, DataId dataId)
        {
            switch(instrumentModel)
            {
                case InstrumentModel.CM_25cG:
                    switch (dataId)
                    {
                        case DataId.DATAID_GLOSS: return 1;
                        case DataId.DATAID_SPEC:  return 39;
                    }
                    break;
                case InstrumentModel.CM_26dG:
                    switch (dataId)
                    {
                        case DataId.DATAID_GLOSS:
                            return 1;
                        case DataId.DATAID_SPEC:
                        case DataId.DATAID_SCE:
                        case DataId.DATAID_SCI_UVFULL:
                        case DataId.DATAID_SCE_UVFULL:
                        case DataId.DATAID_SCI_UVCUT:
                        case DataId.DATAID_SCE_UVCUT:
                        case DataId.DATAID_SCI_UVADJ:
                        case DataId.DATAID_SCE_UVADJ:
                            return 39;
                    }
                    break;
                case InstrumentModel.CM_25d:
                case InstrumentModel.CM_26d:
                case InstrumentModel.CM_23d:
                case InstrumentModel.CM_17d:
                case InstrumentModel.CM_16d:
                    switch (dataId)
                    {
                        case DataId.DATAID_SPEC:
                        case DataId.DATAID_SCE:
                            return 31;
                    }
                    break;
                case InstrumentModel.CM_M6:
                    return 31;
            }

            return 39;
        }

        /// <summary>
        /// 測色オブジェクトから任意のサンプル登録No.の全角度データを取得
        /// </summary>
        /// <param name="num">対象とするサンプル登録No</param>
        /// <param name="sample">取得したデータ</param>
        /// <param name="comPort">対象となるポート番号</param>
        /// <returns>エラーメッセージ</returns>
        public ReturnMessage GetAllSampleData(int num, SampleData sample, int comPort = 0)
        {
            try
            {
                int nError;

                // ポート名から登録番号を取得
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    nError =  ErrorCodeFromComPort(comPort);
                    goto CMMISDK_NET_END;
                }

                // 登録番号から機種名を取得
                InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber((int)instrumentNumber);
                // This overload is for CM_M6 only. Any other or unknown model gets
                // ERR_INVALID_MODEL.
                if (instrumentModel == null || (InstrumentModel)instrumentModel != InstrumentModel.CM_M6)
                {
                    nError = (int)ErrorType.ERR_INVALID_MODEL;
                    goto CMMISDK_NET_END;
                }

                if (sample.ColorData == null)
                {
                    nError = (int)ErrorType.ERR_INVALIID_PARAM;
                    goto CMMISDK_NET_END;
                }

                // DataForm is read before any API call. A null DataForm throws
                // NullReferenceException, which is reported through the catch.
                IrradiationDirection direction = sample.DataForm.IrradiationDirection;
                nError = CMMISDK_API.CMMISDK_LoadSampleInfo((int)instrumentNumber, num);
                if (ErrorDefine.IsNormalCode(nError))
                {
                    CMMISDK_SampleProperty tProperty = new CMMISDK_SampleProperty();
                    nError = CMMISDK_API.CMMISDK_GetSampleProperty((int)instrumentNumber, ref tProperty);
                    if (ErrorDefine.IsNormalCode(nError))
                    {
                        DateTime date = sample.Date = new DateTime(tProperty.date[0], tProperty.date[1], tProperty.date[2], tProperty.date[3], tProperty.date[4], tProperty.date[5]);
                        sample.ColorData.Date = date;
                        sample.Name = StringFromByteArray(tProperty.name);

                        // ToApiDataTypesM6 supplies the data types for the requested direction,
                        // and null gives ERR_INVALIID_PARAM. By that point Date and Name have
                        // already been written.
                        _CMMISDK_DataType[] dataTypes = ToApiDataTypesM6(direction);
                        if (dataTypes == null)
                        {
                            nError = (int)ErrorType.ERR_INVALIID_PARAM;
                            goto CMMISDK_NET_END;
                        }

                        // AllAngleData is rebuilt with a single key, the requested direction. That
                        // key holds one list per data type, in the order ToApiDataTypesM6 returned
                        // them.
                        sample.AllAngleData = new Dictionary<IrradiationDirection, List<List<double>>>();
                        sample.AllAngleData[direction] = new List<List<double>>();
                        foreach (_CMMISDK_DataType dataType in dataTypes)
                        {
                            CMMISDK_Data tData = new CMMISDK_Data();
                            // The first failed read stops the loop, keeps the lists gathered so
                            // far, and makes that code the result. The colour and property updates
                            // below are then skipped.
                            nError = CMMISDK_API.CMMISDK_GetSampleData((int)instrumentNumber, (int)dataType, ref tData);
                            if (!ErrorDefine.IsNormalCode(nError))
                            {
                                break;
                            }
                            List<double> data = tData.data.ToList();
                            // Every block is trimmed from index 31 by 8 values regardless of
                            // model, so 39 values become 31. A block shorter than 39 throws and is
                            // reported through the catch.
                            data.RemoveRange(31, 8);
                            sample.AllAngleData[direction].Add(data);
                        }
                        if (ErrorDefine.IsNormalCode(nError))
                        {
                            // Colour values are computed only when ColorModeId is neither
                            // COLOR_MUNSELL_C nor COLOR_DEFAULT. Otherwise AllAngleValue keeps its
                            // previous contents.
                            if (!(sample.ColorData.ColorModeId == ColorSpace.COLOR_MUNSELL_C) &&
                                !(sample.ColorData.ColorModeId == ColorSpace.COLOR_DEFAULT))
                            {
                                sample.ColorData.AllAngleValue = new List<Dictionary<string, double>>();
                                sample.AllAngleData[direction].ForEach((data) =>
                                {
                                    // Adds one dictionary per angle, in the same order as
                                    // AllAngleData. Each comes from the colour space's calculation
                                    // function applied to the trimmed spectrum.
                                    sample.ColorData.AllAngleValue.Add(sample.ColorData.ColorModeId.GetCalculationFunction().Invoke(GetColorValueType.ERS_SPEC, data, "", 10));
                                });
                            }
                            // Mode, Area and relation_target are set only when every angle block
                            // was read successfully.
                            sample.Mode = (MeasCondMode)tProperty.meas_mode;
                            sample.Area = (MeasArea)tProperty.meas_area;
                            sample.relation_target = tProperty.relation_target;
                        }
                    }
                }

            CMMISDK_NET_END:
                return ReturnMessageFromErrorCode(nError, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
    }
}
