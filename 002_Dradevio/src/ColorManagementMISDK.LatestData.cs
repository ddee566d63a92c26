/*
 * Reads the instrument's most recent measurement through the CMMISDK_API calls and copies it into
 * caller-supplied result objects: spectral values with an optional gloss value, colorimetric
 * values, or temperature and humidity. Every public method first resolves the COM port to an
 * instrument number and, where needed, the instrument model, then converts the request into API
 * data types, calls the API, and turns the final integer error code into a ReturnMessage. The
 * single-item readers query one data type, while the ReadAllLatestData overloads call
 * CMMISDK_LoadLatestData once and then walk each data type the model supports. The static helpers
 * at the end hold the per-model tables these readers use: calibration data types, spectrum length
 * and environmental support.
 */
namespace Dradevio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management;

    using Dradevio.CMMISDK.API;

    /// <summary>
    /// This class manages the MI instrument.
    /// </summary>
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Reads the latest data (light source @ measurement condition) of the diastase and
        /// sets the value to the member variable (measurementData.spec) of MeasDataForneutral.
        /// </summary>
        /// <param name="dataForm">Data type parametert.</param>
        /// <param name="measurementData">Measured data.</param>
        /// <param name="comPort">Port number.</param>
        /// <returns>Return message.</returns>
        public ReturnMessage ReadLatestData(DataForm dataForm, SpecData measurementData, int comPort = 0)
        {
            // Assigned on every path before RETURN: by ReturnMessageFromErrorCode after EXIT, by
            // the catch block, or directly from a failed mode or specular-component query.
            ReturnMessage returnMessage;

            try
            {
                // Clearing Spec first means a failure cannot leave spectral values from an earlier
                // call in the caller's object.
                measurementData.Spec = null;

                // Default result; every later branch either overwrites it or jumps to EXIT with
                // its own code.
                int errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;

                // search comPort
                var num = InstrumentNumberFromComPort(comPort);
                // A port that maps to no instrument gets an error code derived from the port
                // itself, and nothing else is queried.
                if (!num.HasValue)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                    goto EXIT;
                }

                // Get model
                var model = InstrumentModelFromInstrumentNumber(num.Value);
                // The model decides the measurement mode, the spectrum length and which gloss
                // checks apply, so without it the method stops here.
                if (!model.HasValue)
                {
                    errorCode = (int)ErrorDefineCode.ERROR_LIGHTSOURCE_NOT_ACQUIRED;
                    goto EXIT;
                }

                // Get measurement mode
                MeasCondMode mode = MeasCondMode.MeasModeColorOnly;
                // For these five models the measurement mode is not queried and stays
                // MeasModeColorOnly, so they never take the gloss branch below.
                if (model.Value != InstrumentModel.CM_M6
                    && model.Value != InstrumentModel.CM_36d
                    && model.Value != InstrumentModel.CM_3630A
                    && model.Value != InstrumentModel.CM_3700APlus
                    && model.Value != InstrumentModel.CM_3700AUPlus)
                {
                    // A failed mode query is returned unchanged through RETURN, which skips EXIT;
                    // Spec then stays null rather than becoming an empty list.
                    var retMode = this.GetMeasurementMode(out mode, comPort);
                    if (!ErrorDefine.IsNormalCode(retMode.errorCode))
                    {
                        returnMessage = retMode;
                        goto RETURN;
                    }
                }

                //-----------------------------------------------------
                // Color spectro data
                if (mode != MeasCondMode.MeasModeGlossOnly)
                {
                    // Every mode except gloss-only reads the spectrum, and the requested data type
                    // and irradiation direction must map to an API data type or the call ends with
                    // ERROR_PARAMREGALITY.
                    var dataType = ToApiDataType(num.Value, dataForm.DataType, dataForm.IrradiationDirection);
                    if (!dataType.HasValue)
                    {
                        errorCode = (int)ErrorDefineCode.ERROR_PARAMREGALITY;
                        goto EXIT;
                    }

                    CMMISDK_Data data = default(CMMISDK_Data);

                    errorCode = CMMISDK_API.CMMISDK_ReadLatestDataSpec(num.Value, (int)dataType.Value, ref data);
                    if (!ErrorDefine.IsNormalCode(errorCode))
                    {
                        goto EXIT;
                    }

                    // Copies the fixed API buffer into a new List so the caller can own and resize
                    // it.
                    measurementData.Spec = data.data.ToList();

                    // For 31-point models the 39-value buffer is trimmed to its first 31 entries:
                    // RemoveRange(31, 8) drops indices 31 to 38, so 39 values become 31.
                    if (IsMeasurementDataSize31(model.Value))
                    {
                        measurementData.Spec.RemoveRange(31, 8);
                    }
                }

                //-----------------------------------------------------
                // Gloss
                switch (mode)
                {
                    // Gloss is read for color-and-gloss and gloss-only modes, and for opacity mode
                    // only on the CM_26dG; for any other mode the switch does nothing and the
                    // spectral result stands.
                    case MeasCondMode.MeasModeColorAndGloss:
                    case MeasCondMode.MeasModeGlossOnly:
                    case MeasCondMode.MeasModeOpacity when model.Value == InstrumentModel.CM_26dG:
                        // The same conversion as the spectral path is repeated here, because in
                        // gloss-only mode the spectral block was skipped.
                        var glossDataType = ToApiDataType(num.Value, dataForm.DataType, dataForm.IrradiationDirection);
                        if (!glossDataType.HasValue)
                        {
                            errorCode = (int)ErrorDefineCode.ERROR_PARAMREGALITY;
                            goto EXIT;
                        }

                        if (model.Value == InstrumentModel.CM_26dG)
                        {
                            // 26dGでの専用モード(白バック、黒バック)による測色では光沢値は取得できません。
                            if (glossDataType == _CMMISDK_DataType.DATATYPE_BACKWHITE || glossDataType == _CMMISDK_DataType.DATATYPE_BACKBLACK)
                            {
                                // On the CM_26dG the white-backing and black-backing data types
                                // give no gloss value, so asking for gloss with them counts as an
                                // invalid parameter.
                                errorCode = (int)ErrorDefineCode.ERROR_PARAMREGALITY;
                                goto EXIT;
                            }
                        }

                        // The CM_25cG skips the specular-component check; every other model has to
                        // match the requested data type against the instrument's SCI/SCE setting.
                        if (model.Value != InstrumentModel.CM_25cG)
                        {
                            MeasCondScie scie = MeasCondScie.SC_SCIE;
                            // Below, a SPEC request needs the instrument set to SCI or none, and
                            // an SCE request needs SCI or SCE; neither check applies in gloss-only
                            // mode, and a failed setting query is returned directly through
                            // RETURN.
                            var retScie = this.GetSpecularComponent(out scie, comPort);
                            if ((!ErrorDefine.IsNormalCode(retScie.errorCode)))
                            {
                                returnMessage = retScie;
                                goto RETURN;
                            }

                            // 色取得でSCE指定
                            if (glossDataType == _CMMISDK_DataType.DATATYPE_SPEC && scie != MeasCondScie.SC_SCIE && scie != MeasCondScie.SC_NONE && mode != MeasCondMode.MeasModeGlossOnly)
                            {
                                // 色取得で、測定条件のSCEが間違っていたらエラー
                                errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;
                                goto EXIT;
                            }

                            if (glossDataType == _CMMISDK_DataType.DATATYPE_SCE && scie != MeasCondScie.SC_SCIE && scie != MeasCondScie.SC_SCE && mode != MeasCondMode.MeasModeGlossOnly)
                            {
                                // 光沢取得でSCI必須
                                errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;
                                goto EXIT;
                            }
                        }

                        // Gloss uses a separate buffer and always the DATATYPE_GLOSS data type,
                        // whatever data type the spectrum was read with.
                        CMMISDK_Data glossData = default(CMMISDK_Data);
                        errorCode = CMMISDK_API.CMMISDK_ReadLatestDataSpec(num.Value, (int)_CMMISDK_DataType.DATATYPE_GLOSS, ref glossData);
                        // In color-and-gloss mode a mismatch means this measurement has no gloss
                        // value: Gloss becomes the -100 marker and the call succeeds. In
                        // gloss-only or opacity mode the same mismatch is returned as an error.
                        if (mode == MeasCondMode.MeasModeColorAndGloss && errorCode == (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH)
                        {
                            // 光沢なしであること。
                            measurementData.Gloss = -100;   // 光沢なしの場合、-100とする
                            errorCode = (int)ErrorDefineCode.SUCCESS;
                        }
                        else if (ErrorDefine.IsNormalCode(errorCode))
                        {
                            // Only the first buffer element holds the gloss value.
                            measurementData.Gloss = glossData.data[0];
                        }

                        break;
                }
// Every early exit inside the try lands here, so Spec becomes an empty list instead of null; a
// gloss failure after a good spectral read still keeps the spectrum.
EXIT:
                if (measurementData.Spec == null)
                {
                    measurementData.Spec = new List<double>();
                }

                // The instrument number, which may be null when the port lookup failed, is passed
                // along with the code to build the message.
                returnMessage = ReturnMessageFromErrorCode(errorCode, num);
            }
            catch (Exception exp)
            {
                returnMessage = ReturnMessageFromException(exp);
            }

// Reached directly only from the two goto RETURN jumps that pass on a callee's message; every
// other path already set returnMessage before this point.
RETURN:
            return returnMessage;
        }

        /// <summary>
        /// Reads the latest data (Color) of the diastase and
        /// sets the value to the member variable (measurementData.color) of MeasDataForneutral.
        /// </summary>
        /// <param name="dataForm">Data type parametert.</param>
        /// <param name="measurementData">Measured data.</param>
        /// <param name="comPort">Port number.</param>
        /// <returns>Return message.</returns>
        public ReturnMessage ReadLatestData(DataForm dataForm, ColorValue measurementData, int comPort = 0)
        {
            // Same lookup and EXIT pattern as the spectral reader, but no model lookup is done and
            // the requested color space is not range-checked here.
            try
            {
                int errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;

                // The output collections are replaced before any check, so a failed call leaves
                // them empty instead of holding earlier results.
                measurementData.Value = new Dictionary<string, double>();
                measurementData.CharValue = new Dictionary<string, string>();
                measurementData.AllAngleValue = new List<Dictionary<string, double>>();

                var num = InstrumentNumberFromComPort(comPort);
                if (!num.HasValue)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                    goto EXIT;
                }

                // The data type must map to an API data type before the observer and illuminant
                // query, or the call ends with ERROR_PARAMREGALITY.
                var dataType = ToApiDataType(num.Value, dataForm.DataType, dataForm.IrradiationDirection);
                if (!dataType.HasValue)
                {
                    errorCode = (int)ErrorDefineCode.ERROR_PARAMREGALITY;
                    goto EXIT;
                }

                int obs = 0;
                int ily = 0;
                // The instrument's current observer and illuminant are read first so the color
                // values come from the same conditions as the instrument's own display.
                errorCode = CMMISDK_API.CMMISDK_GetObserverAndIlluminant(num.Value, 0, ref obs, ref ily);
                if (!ErrorDefine.IsNormalCode(errorCode))
                {
                    goto EXIT;
                }

                CMMISDK_Data data = default(CMMISDK_Data);
                // Packs the caller's color space and the observer and illuminant just read into
                // the condition struct the color call takes by reference.
                var colorCond = new CMMISDK_ColorCond
                {
                    colorSpace = (int)measurementData.ColorModeId,
                    obs = obs,
                    ill = ily
                };

                errorCode = CMMISDK_API.CMMISDK_ReadLatestDataColor(num.Value, (int)dataType.Value, ref colorCond, ref data);
                if (!ErrorDefine.IsNormalCode(errorCode))
                {
                    goto EXIT;
                }

                // The first three buffer elements are stored under the names of the chosen color
                // space; for example COLOR_LCH stores data[0..2] as "L", "C" and "H". A color
                // space with no case here leaves both dictionaries empty while the API result code
                // is still returned.
                switch (measurementData.ColorModeId)
                {
                    case ColorSpace.COLOR_LAB:
                        measurementData.Value["L"] = data.data[0];
                        measurementData.Value["a"] = data.data[1];
                        measurementData.Value["b"] = data.data[2];
                        break;
                    case ColorSpace.COLOR_HLAB:
                        measurementData.Value["HL"] = data.data[0];
                        measurementData.Value["Ha"] = data.data[1];
                        measurementData.Value["Hb"] = data.data[2];
                        break;
                    case ColorSpace.COLOR_LCH:
                        measurementData.Value["L"] = data.data[0];
                        measurementData.Value["C"] = data.data[1];
                        measurementData.Value["H"] = data.data[2];
                        break;
                    case ColorSpace.COLOR_MUNSELL_C:
                        // Munsell components go into CharValue as strings made with
                        // double.ToString, so their format follows the current culture.
                        measurementData.CharValue["MslC"] = data.data[0].ToString();
                        measurementData.CharValue["MslH"] = data.data[1].ToString();
                        measurementData.CharValue["MslV"] = data.data[2].ToString();
                        break;
                    case ColorSpace.COLOR_YXY:
                        measurementData.Value["Y"] = data.data[0];
                        measurementData.Value["x"] = data.data[1];
                        measurementData.Value["y"] = data.data[2];
                        break;
                    case ColorSpace.COLOR_XYZ:
                        measurementData.Value["X"] = data.data[0];
                        measurementData.Value["Y"] = data.data[1];
                        measurementData.Value["Z"] = data.data[2];
                        break;
                }
// Both normal completion and every early exit build the message from whatever errorCode holds at
// this point.
EXIT:
                return ReturnMessageFromErrorCode(errorCode, num);
            }
            catch (Exception exp)
            {
                return ReturnMessageFromException(exp);
            }
        }

        /// <summary>
        /// Reads the latest data (Environmental) of the diastase and
        /// sets the value to the member variable (measurementData) of EnvironmentalData.
        /// </summary>
        /// <param name="dataForm">Data type parametert.</param>
        /// <param name="measurementData">Measured data.</param>
        /// <param name="comPort">Port number.</param>
        /// <returns>Return message.</returns>
        public ReturnMessage ReadLatestData(DataForm dataForm, EnvironmentalData measurementData, int comPort = 0)
        {
            try
            {
                // Zeroed first, so any failure that does not set a value leaves 0 and 0.
                measurementData.temperature = 0;
                measurementData.humidity = 0;

                int errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;

                var num = InstrumentNumberFromComPort(comPort);
                if (!num.HasValue)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                    goto EXIT;
                }

                var model = InstrumentModelFromInstrumentNumber(num.Value);
                // Only models for which IsEnvironmentalData is true give environmental data; all
                // others fail with ERROR_LIGHTSOURCE_NOT_ACQUIRED, the same code used when the
                // model is unknown.
                if (!model.HasValue || !IsEnvironmentalData(model.Value))
                {
                    errorCode = (int)ErrorDefineCode.ERROR_LIGHTSOURCE_NOT_ACQUIRED;
                    goto EXIT;
                }

                var dataType = ToApiDataType(num.Value, dataForm.DataType, dataForm.IrradiationDirection);
                if (!dataType.HasValue)
                {
                    errorCode = (int)ErrorDefineCode.ERROR_PARAMREGALITY;
                    goto EXIT;
                }

                CMMISDK_EnvironmentalData data = default(CMMISDK_EnvironmentalData);

                errorCode = CMMISDK_API.CMMISDK_ReadLatestDataEnv(num.Value, (int)dataType.Value, ref data);
                // A mismatch means no environmental value was measured: both fields get the -200
                // marker, and the mismatch code is still returned to the caller.
                if (errorCode == (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH)
                {
                    measurementData.temperature = -200;
                    measurementData.humidity = -200;
                }

                // Real readings overwrite the fields only when the API call succeeded.
                if (ErrorDefine.IsNormalCode(errorCode))
                {
                    measurementData.temperature = data.temperature;
                    measurementData.humidity = data.humidity;
                }
EXIT:
                return ReturnMessageFromErrorCode(errorCode, num);
            }
            catch (Exception exp)
            {
                return ReturnMessageFromException(exp);
            }
        }

        /// <summary>
        /// Reads the latest data (light source @ measurement condition) of all data type.
        /// </summary>
        /// <param name="measurementData">Measured data.</param>
        /// <param name="comPort">Port number.</param>
        /// <returns>Return message.</returns>
        public ReturnMessage ReadAllLatestData(out Dictionary<MeasDataType, List<double>> measurementData, int comPort = 0)
        {
            // Assigned before the try so the out parameter is definitely set, even when an
            // exception or early exit follows.
            measurementData = new Dictionary<MeasDataType, List<double>>();

            try
            {
                int errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;

                // search commPort
                var num = InstrumentNumberFromComPort(comPort);
                if (!num.HasValue)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                    goto EXIT;
                }

                // Get model
                var model = InstrumentModelFromInstrumentNumber(num.Value);
                if (!model.HasValue)
                {
                    errorCode = (int)ErrorDefineCode.ERROR_LIGHTSOURCE_NOT_ACQUIRED;
                    goto EXIT;
                }

                // Loads the latest measurement into the API once; the loop below then only reads
                // per-type results from it with CMMISDK_GetLatestDataSpec.
                errorCode = CMMISDK_API.CMMISDK_LoadLatestData(num.Value);
                if (!ErrorDefine.IsNormalCode(errorCode))
                {
                    goto EXIT;
                }

                // ToMeasDataTypes gives the per-model list of data types to try, taken into an
                // array in the order it yields them.
                var dataTypes = ToMeasDataTypes(model.Value).ToArray();

                // Set after a successful SPEC or SCE read on any model except the CM_M6, and from
                // then on blocks storing data types whose numeric value is 10 to 15.
                bool isGlossCalculated = false;

                // Stays true until at least one data type is stored, and decides at the end
                // whether the call reports success.
                bool noDataTaken = true;

                foreach (var dataType in dataTypes)
                {
                    CMMISDK_Data data = default(CMMISDK_Data);

                    errorCode = CMMISDK_API.CMMISDK_GetLatestDataSpec(num.Value, (int)dataType, ref data);
                    // A mismatch or invalid-parameter result only means this data type has no data
                    // and the loop goes on; any other error ends the loop with that code still in
                    // errorCode.
                    if (!ErrorDefine.IsNormalCode(errorCode) && errorCode != (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH && errorCode != (int)ErrorDefineCode.ERROR_PARAMREGALITY)
                    {
                        break;
                    }

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // 光源データ 10~15は 1 回目が正常終了した場合は格納しない
                        if (!isGlossCalculated || (int)dataType < 10 || (int)dataType > 15)
                        {
                            // Order matters: with SPEC read before types 10 to 15 on a non-M6
                            // model, those types are skipped; for example a type with value 12 is
                            // stored only if no SPEC or SCE read succeeded earlier in the loop.
                            noDataTaken = false;

                            measurementData[dataType] = data.data.ToList();

                            // Same 39-to-31 trim as the single reader, applied to each stored
                            // entry.
                            if (IsMeasurementDataSize31(model.Value))
                            {
                                measurementData[dataType].RemoveRange(31, 8);
                            }
                        }

                        // 測定でSCE指定済みの場合はError:4
                        // RSで必須
                        if (model.Value != InstrumentModel.CM_M6)
                        {
                            // The flag is set even when this entry itself was not stored, and it
                            // never clears within the call.
                            if (dataType == MeasDataType.DTYPE_SPEC || dataType == MeasDataType.DTYPE_SCE)
                            {
                                isGlossCalculated = true;
                            }
                        }
                    }
                    else
                    {
                        // 測定なしデータはERROR_MEASCOND_MISMATCHで返却される。
                        // 不問エラー扱いにする。
                    }

                    // Reached only when the loop did not break, so a tolerated per-type failure
                    // does not become the method's result.
                    errorCode = (int)ErrorDefineCode.SUCCESS;
                }

                // This flag stays true only when nothing was stored. In that
                // case the call reports ERROR_MEASCOND_MISMATCH instead of success.
                if (noDataTaken)
                {
                    // This also applies after a break: if the loop stopped on an API error before
                    // storing anything, that error is replaced by ERROR_MEASCOND_MISMATCH.
                    errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;
                }

EXIT:
                return ReturnMessageFromErrorCode(errorCode, num);
            }
            catch (Exception exp)
            {
                return ReturnMessageFromException(exp);
            }
        }

        /// <summary>
        /// Reads the latest data (Color) of all data type.
        /// </summary>
        /// <param name="measurementData">Measured data.</param>
        /// <param name="comPort">Port number.</param>
        /// <returns>Return message.</returns>
        public ReturnMessage ReadAllLatestData(MeasDataColor measurementData, int comPort = 0)
        {
            try
            {
                int errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;

                measurementData.data = new Dictionary<MeasDataType, List<double>>();

                var num = InstrumentNumberFromComPort(comPort);
                if (!num.HasValue)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                    goto EXIT;
                }

                var model = InstrumentModelFromInstrumentNumber(num.Value);
                if (!model.HasValue)
                {
                    errorCode = (int)ErrorDefineCode.ERROR_LIGHTSOURCE_NOT_ACQUIRED;
                    goto EXIT;
                }

                // The color space must lie between COLOR_LAB and COLOR_XYZ in enum order; anything
                // outside fails with ERROR_PARAMREGALITY before the instrument is touched.
                if (measurementData.color < ColorSpace.COLOR_LAB || ColorSpace.COLOR_XYZ < measurementData.color)
                {
                    errorCode = (int)ErrorDefineCode.ERROR_PARAMREGALITY;
                    goto EXIT;
                }

                // Loads the latest measurement once; each per-type color read below comes from
                // this loaded set.
                errorCode = CMMISDK_API.CMMISDK_LoadLatestData(num.Value);
                if (!ErrorDefine.IsNormalCode(errorCode))
                {
                    goto EXIT;
                }

                var datas = ToMeasDataTypes(model.Value).ToArray();
                int obs = 0;
                int ily = 0;
                // One observer and illuminant query serves every data type in the loop, so all
                // entries share the same conditions.
                errorCode = CMMISDK_API.CMMISDK_GetObserverAndIlluminant(num.Value, 0, ref obs, ref ily);
                if (!ErrorDefine.IsNormalCode(errorCode))
                {
                    goto EXIT;
                }

                // The same condition struct is passed by reference to every per-type call in the
                // loop.
                var colorCond = new CMMISDK_ColorCond
                {
                    colorSpace = (int)measurementData.color,
                    obs = obs,
                    ill = ily
                };

                bool isGlossCalculated = false;
                bool noDataTaken = true;

                foreach (var data in datas)
                {
                    CMMISDK_Data lightSourceData = default(CMMISDK_Data);

                    // Uses the same tolerate-or-break rules and the same 10-to-15 skip after a
                    // SPEC or SCE success as the spectral overload.
                    errorCode = CMMISDK_API.CMMISDK_GetLatestDataColor(num.Value, (int)data, ref colorCond, ref lightSourceData);
                    if (!ErrorDefine.IsNormalCode(errorCode) && errorCode != (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH && errorCode != (int)ErrorDefineCode.ERROR_PARAMREGALITY)
                    {
                        break;
                    }

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // 光源データ 10~15は 1 回目が正常終了した場合は格納しない
                        if (!((int)data >= 10 && (int)data <= 15 && isGlossCalculated))
                        {
                            noDataTaken = false;

                            if (ColorSpace.COLOR_LAB <= measurementData.color && measurementData.color <= ColorSpace.COLOR_XYZ)
                            {
                                // Only the first three of the 39 buffer values are kept:
                                // RemoveRange(3, 36) removes indices 3 to 38, leaving the three
                                // color components.
                                measurementData.data[data] = lightSourceData.data.ToList();
                                measurementData.data[data].RemoveRange(3, 36);
                            }
                        }

                        // 測定でSCE指定済みの場合はError:4
                        // RSで必須
                        if (model.Value != InstrumentModel.CM_M6)
                        {
                            if (data == MeasDataType.DTYPE_SPEC || data == MeasDataType.DTYPE_SCE)
                            {
                                isGlossCalculated = true;
                            }
                        }
                    }
                    else
                    {
                        // 測定なしデータはERROR_MEASCOND_MISMATCHで返却される。
                        // 不問エラー扱いにする。
                    }

                    // Reset so tolerated per-type failures do not become the result; a break skips
                    // this line and keeps the API error unless nothing was stored.
                    errorCode = (int)ErrorDefineCode.SUCCESS;
                }

                if (noDataTaken)
                {
                    errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;
                }
EXIT:
                return ReturnMessageFromErrorCode(errorCode, num);
            }
            catch (Exception exp)
            {
                return ReturnMessageFromException(exp);
            }
        }

        /// <summary>
        /// Reads the latest data (Environmental) of all data type.
        /// </summary>
        /// <param name="measurementData">Measured data.</param>
        /// <param name="comPort">Port number.</param>
        /// <returns>Return message.</returns>
        public ReturnMessage ReadAllLatestData(out Dictionary<MeasDataType, EnvironmentalData> measurementData, int comPort = 0)
        {
            // Assigned before the try so the caller always gets a dictionary, empty on early exit.
            measurementData = new Dictionary<MeasDataType, EnvironmentalData>();

            try
            {
                int errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;

                var num = InstrumentNumberFromComPort(comPort);
                if (!num.HasValue)
                {
                    errorCode = ErrorCodeFromComPort(comPort);
                    goto EXIT;
                }

                var model = InstrumentModelFromInstrumentNumber(num.Value);
                if (!model.HasValue || !IsEnvironmentalData(model.Value))
                {
                    errorCode = (int)ErrorDefineCode.ERROR_LIGHTSOURCE_NOT_ACQUIRED;
                    goto EXIT;
                }

                errorCode = CMMISDK_API.CMMISDK_LoadLatestData(num.Value);
                if (!ErrorDefine.IsNormalCode(errorCode))
                {
                    goto EXIT;
                }

                var dataTypes = ToMeasDataTypes(model.Value).ToArray();

                bool noDataTaken = true;

                foreach (var dataType in dataTypes)
                {
                    CMMISDK_EnvironmentalData data = default(CMMISDK_EnvironmentalData);

                    // Each data type is read from the set loaded once by CMMISDK_LoadLatestData
                    // above.
                    errorCode = CMMISDK_API.CMMISDK_GetLatestDataEnv(num.Value, (int)dataType, ref data);
                    if (errorCode == (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH)
                    {
                        // For environment-temperature and humidity types a mismatch still adds an
                        // entry, with the -200 marker in both fields; other types with a mismatch
                        // add nothing.
                        if (dataType == MeasDataType.DTYPE_TEMP_ENVIRONMENT || dataType == MeasDataType.DTYPE_HUMIDITY)
                        {
                            measurementData.Add(dataType, new EnvironmentalData
                            {
                                temperature = -200,
                                humidity = -200
                            });
                        }
                    }
                    else if (!ErrorDefine.IsNormalCode(errorCode) && errorCode != (int)ErrorDefineCode.ERROR_PARAMREGALITY)
                    {
                        // Any error other than mismatch or invalid parameter ends the loop with
                        // that code.
                        break;
                    }

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        noDataTaken = false;

                        // Only the two temperature types are stored on success; a successful read
                        // of any other data type marks data as taken but adds no entry.
                        switch (dataType)
                        {
                            case MeasDataType.DTYPE_TEMP_SAMPLE:
                                // The sample-temperature entry carries -200 for humidity, because
                                // only the temperature is read for it.
                                measurementData.Add(dataType, new EnvironmentalData { temperature = data.temperature, humidity = -200 });
                                break;
                            case MeasDataType.DTYPE_TEMP_ENVIRONMENT:
                                // Dictionary.Add throws if the key is already present; the catch
                                // block turns that into the returned message.
                                measurementData.Add(dataType, new EnvironmentalData { temperature = data.temperature, humidity = data.humidity });
                                break;
                        }
                    }
                    else
                    {
                        // 測定なしデータはERROR_MEASCOND_MISMATCHで返却される。
                        // 不問エラー扱いにする。
                    }

                    // Same reset as the other loops, reached only when the loop did not break.
                    errorCode = (int)ErrorDefineCode.SUCCESS;
                }

                // With no stored reading the call reports ERROR_MEASCOND_MISMATCH, even though
                // -200 placeholder entries may already be in the dictionary.
                if (noDataTaken)
                {
                    errorCode = (int)ErrorDefineCode.ERROR_MEASCOND_MISMATCH;
                }
EXIT:
                return ReturnMessageFromErrorCode(errorCode, num);
            }
            catch (Exception exp)
            {
                return ReturnMessageFromException(exp);
            }
        }

        /// <summary>
        /// Convert calibration data type to API.
        /// </summary>
        /// <param name="instrumentModel">Instrument model.</param>
        /// <param name="area">Measurement aperture.</param>
        /// <param name="dataForm">Data type parameters.</param>
        /// <returns>API calibration data type.</returns>
        protected static _CMMISDK_CalDataType? ToApiCalDataType(InstrumentModel instrumentModel, MeasArea area, DataForm dataForm)
        {
            // Null means the model, aperture and data-type combination has no calibration data
            // type, and it is the result for any model not handled below.
            _CMMISDK_CalDataType? caldatatype = null;
            // For the CM_25cG only NO_PARAM with the MAV or SAV aperture maps, as CALTYPE_MAV
            // offset by the aperture's enum value; any other data type leaves null.
            if (instrumentModel == InstrumentModel.CM_25cG)
            {
                if (dataForm.DataType == DataType.NO_PARAM)
                {
                    if (area == MeasArea.AREA_MAV || area == MeasArea.AREA_SAV)
                    {
                        caldatatype = _CMMISDK_CalDataType.CALTYPE_MAV + (int)area;
                    }
                    else
                    {
                        caldatatype = null;
                    }
                }

                // Runs after the aperture mapping, so any irradiation direction other than
                // NO_PARAM clears a result already found.
                if (dataForm.IrradiationDirection != IrradiationDirection.NO_PARAM)
                {
                    caldatatype = null;
                }
            }
            else if (instrumentModel == InstrumentModel.CM_26dG || instrumentModel == InstrumentModel.CM_26d || instrumentModel == InstrumentModel.CM_25d || instrumentModel == InstrumentModel.CM_23d || instrumentModel == InstrumentModel.CM_17d || instrumentModel == InstrumentModel.CM_16d)
            {
                // 透過方式非対応器機
                if (dataForm.DataType != DataType.SC_SCI && dataForm.DataType != DataType.SC_SCE)
                {
                    // Only SCI and SCE map on these models; everything else returns null through
                    // RETURN.
                    goto RETURN;
                }

                // The data type's enum value is added as an offset to the aperture's base
                // calibration type, so SCI and SCE sit at fixed distances from CALTYPE_MAV or
                // CALTYPE_SAV.
                switch (area)
                {
                    case MeasArea.AREA_MAV:
                        caldatatype = _CMMISDK_CalDataType.CALTYPE_MAV + (int)dataForm.DataType;
                        break;
                    case MeasArea.AREA_SAV:
                        caldatatype = _CMMISDK_CalDataType.CALTYPE_SAV + (int)dataForm.DataType;
                        break;
                    default:
                        caldatatype = null;
                        break;
                }
            }
            else if (instrumentModel == InstrumentModel.CM_M6)
            {
                // 同時計測型
                _CMMISDK_CalDataType irrad = (_CMMISDK_CalDataType)dataForm.DataType - 3;

                // The offset is the DataType value minus 3, added to the left or right base for
                // each direction; a DataType whose value is 5 gives base + 2. Without a left or
                // right direction the result is null.
                if (dataForm.IrradiationDirection == IrradiationDirection.LEFT_DIRECTION)
                {
                    caldatatype = _CMMISDK_CalDataType.CALTYPE_L_ANGLE_M15 + (int)irrad;
                }
                else if (dataForm.IrradiationDirection == IrradiationDirection.RIGHT_DIRECTION)
                {
                    caldatatype = _CMMISDK_CalDataType.CALTYPE_R_ANGLE_M15 + (int)irrad;
                }
                else
                {
                    caldatatype = null;
                }
            }
            else if (instrumentModel == InstrumentModel.CM_36dG)
            {
                // Data types fall into two groups with a fixed calibration type for each aperture,
                // and ANGLE_110 maps to one type whatever the aperture; apertures or data types
                // not listed leave null.
                switch (dataForm.DataType)
                {
                    case DataType.SC_SCI_UVFULL:
                    case DataType.ANGLE_15:
                    case DataType.ANGLE_45:
                        switch (area)
                        {
                            case MeasArea.AREA_MAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_MAV;
                                break;
                            case MeasArea.AREA_SAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_LAV;
                                break;
                            case MeasArea.AREA_LAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_L_ANGLE_75;
                                break;
                            case MeasArea.AREA_LMAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_R_ANGLE_M15;
                                break;
                        }

                        break;
                    case DataType.ANGLE_M15:
                    case DataType.ANGLE_25:
                    case DataType.ANGLE_75:
                        switch (area)
                        {
                            case MeasArea.AREA_MAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_SAV;
                                break;
                            case MeasArea.AREA_SAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_SAV_SCE;
                                break;
                            case MeasArea.AREA_LAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_L_ANGLE_110;
                                break;
                            case MeasArea.AREA_LMAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_R_ANGLE_15;
                                break;
                        }

                        break;
                    case DataType.ANGLE_110:
                        caldatatype = _CMMISDK_CalDataType.CALTYPE_R_ANGLE_25;
                        break;
                }
            }
            else if (instrumentModel == InstrumentModel.CM_36d)
            {
                // 透過方式非対応器機
                if (dataForm.DataType != DataType.SC_SCI && dataForm.DataType != DataType.SC_SCE)
                {
                    goto RETURN;
                }

                // Same SCI/SCE offset scheme as the models above, with the large aperture added.
                switch (area)
                {
                    case MeasArea.AREA_MAV:
                        caldatatype = _CMMISDK_CalDataType.CALTYPE_MAV + (int)dataForm.DataType;
                        break;
                    case MeasArea.AREA_SAV:
                        caldatatype = _CMMISDK_CalDataType.CALTYPE_SAV + (int)dataForm.DataType;
                        break;
                    case MeasArea.AREA_LAV:
                        caldatatype = _CMMISDK_CalDataType.CALTYPE_LAV + (int)dataForm.DataType;
                        break;
                    default:
                        caldatatype = null;
                        break;
                }
            }
            else if (instrumentModel == InstrumentModel.CM_3630A)
            {
                // Only the four listed data types map, and only with the MAV or LAV aperture, to
                // the unoffset base type for that aperture.
                switch (dataForm.DataType)
                {
                    case DataType.SC_SCI_UVFULL:
                    case DataType.ANGLE_15:
                    case DataType.ANGLE_45:
                    case DataType.NO_PARAM:
                        switch (area)
                        {
                            case MeasArea.AREA_MAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_MAV;
                                break;
                            case MeasArea.AREA_LAV:
                                caldatatype = _CMMISDK_CalDataType.CALTYPE_LAV;
                                break;
                        }

                        break;
                }
            }
            else if (instrumentModel == InstrumentModel.CM_3700APlus)
            {
                // 透過方式非対応器機
                if (dataForm.DataType == DataType.SC_SCI || dataForm.DataType == DataType.SC_SCE)
                {
                    // SCI and SCE are offset from each aperture's base, with LMAV based on
                    // CALTYPE_LMAV_SCI.
                    switch (area)
                    {
                        case MeasArea.AREA_MAV:
                            caldatatype = _CMMISDK_CalDataType.CALTYPE_MAV + (int)dataForm.DataType;
                            break;
                        case MeasArea.AREA_SAV:
                            caldatatype = _CMMISDK_CalDataType.CALTYPE_SAV + (int)dataForm.DataType;
                            break;
                        case MeasArea.AREA_LAV:
                            caldatatype = _CMMISDK_CalDataType.CALTYPE_LAV + (int)dataForm.DataType;
                            break;
                        case MeasArea.AREA_LMAV:
                            caldatatype = _CMMISDK_CalDataType.CALTYPE_LMAV_SCI + (int)dataForm.DataType;
                            break;
                    }
                }
                else if (dataForm.DataType == DataType.ANGLE_110)
                {
                    // ANGLE_110 maps to this type whatever the aperture; other data types leave
                    // null.
                    caldatatype = _CMMISDK_CalDataType.CALTYPE_R_ANGLE_25;
                }
            }
            else if (instrumentModel == InstrumentModel.CM_3700AUPlus)
            {
                // 透過方式非対応器機
                if (dataForm.DataType == DataType.SC_SCI || dataForm.DataType == DataType.SC_SCE)
                {
                    // SAV and USAV share the SAV base, so both apertures give the same calibration
                    // type for a given SCI or SCE request.
                    if (area == MeasArea.AREA_SAV || area == MeasArea.AREA_USAV)
                    {
                        caldatatype = _CMMISDK_CalDataType.CALTYPE_SAV + (int)dataForm.DataType;
                    }
                }
            }

RETURN:
            return caldatatype;
        }

        /// <summary>
        /// Whether or not to measure 31 dimensions.
        /// </summary>
        /// <param name="instrumentModel">Instrument model.</param>
        /// <returns>True: 31 dimensional, false: either 36 or 39 dimensional.</returns>
        protected static bool IsMeasurementDataSize31(InstrumentModel instrumentModel)
        {
            // True for these five models only; the readers then cut each 39-value spectral buffer
            // down to its first 31 values.
            if (instrumentModel == InstrumentModel.CM_25d ||
                instrumentModel == InstrumentModel.CM_36d ||
                instrumentModel == InstrumentModel.CM_3630A ||
                instrumentModel == InstrumentModel.CM_3700APlus ||
                instrumentModel == InstrumentModel.CM_3700AUPlus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Count of CalibrationData for each model.
        /// </summary>
        /// <param name="instrumentModel">Instrument model.</param>
        /// <returns>Count of CalibrationData.</returns>
        protected static int CalibrationDataCount(InstrumentModel instrumentModel)
        {
            // Returns the number of calibration values per model, 39 or 31, with -1 for any model
            // not listed, which callers must handle.
            switch (instrumentModel)
            {
                case InstrumentModel.CM_25cG:
                case InstrumentModel.CM_26dG:
                case InstrumentModel.CM_26d:
                case InstrumentModel.CM_36dG:
                case InstrumentModel.CM_36d:
                case InstrumentModel.CM_3630A:
                case InstrumentModel.CM_3700APlus:
                case InstrumentModel.CM_3700AUPlus:
                    return 39;
                case InstrumentModel.CM_25d:
                case InstrumentModel.CM_23d:
                case InstrumentModel.CM_17d:
                case InstrumentModel.CM_16d:
                case InstrumentModel.CM_M6:
                    return 31;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// True only for the CM_23d and CM_17d; the environmental readers refuse every other model
        /// with ERROR_LIGHTSOURCE_NOT_ACQUIRED.
        /// </summary>
        protected static bool IsEnvironmentalData(InstrumentModel instrumentModel)
        {
            if (instrumentModel == InstrumentModel.CM_23d ||
                instrumentModel == InstrumentModel.CM_17d)
            {
                return true;
            }

            return false;
        }
    }
}
