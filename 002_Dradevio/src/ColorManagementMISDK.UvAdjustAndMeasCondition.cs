/*
 * Exposes the native CMMISDK_API functions for UV adjustment and measurement conditions as methods
 * that return a ReturnMessage instead of raw integer codes. Every method first maps comPort to an
 * instrument number through InstrumentNumberFromComPort. When there is none, it returns the error
 * from ErrorCodeFromComPort without reaching the native layer. Otherwise the managed arguments are
 * cast or copied into CMMISDK structs and the native function runs. Its integer result then goes
 * through ReturnMessageFromErrorCode together with the instrument number. Exceptions inside the
 * try become a ReturnMessage via ReturnMessageFromException, and most getters copy native output
 * to the caller only after ErrorDefine.IsNormalCode accepts the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Set optional color measurement conditions
        /// </summary>
        /// <param name="uvtype">UV adjustment values</param>
        /// <param name="data">UVadjust condition(Value, Tolerance)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetTintForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            // The try spans the port lookup, the struct building and the native call. A throw from
            // any of them comes back to the caller as a ReturnMessage and does not propagate.
            try
            {
                int iResult;
                // A null result stops the method before any native call. The error code to report
                // is then worked out separately by ErrorCodeFromComPort for the same port.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // The native struct is filled field by field from data, so this method only reads
                // the caller's UvAdjustIndex; value and tolerance are handed across unchanged.
                var outData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex
                {
                    value = data.value,
                    tolerance = data.tolerance
                };
                // This overload goes to the Each variant of the native function, which takes the
                // data type as an extra argument. (int)uvtype sends the enum's underlying integer,
                // so UvAdjustDataType members must keep the numbering the native side uses.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetEachTintForUvAdjust(instrumentNumber.Value, (int)uvtype, ref outData);

                // ReturnMessageFromErrorCode receives both the native result and the instrument
                // number here. The lookup-failure path above calls it with the code alone.
                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get optional color measurement conditions
        /// </summary>
        /// <param name="data">UVadjust condition.(Value, Tolerance)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetTintForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // param starts as a default struct and is passed by ref, so the native call fills
                // it in place.
                CMMISDK.API.CMMISDK_UvAdjustIndex param = new CMMISDK.API.CMMISDK_UvAdjustIndex();
                // This overload takes no data type and calls the native function without the Each
                // prefix. The overload below sends a UvAdjustDataType to the Each variant instead.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetTintForUvAdjust(instrumentNumber.Value, ref param);
                // Copying only on a normal code keeps a failed read from writing param's default
                // field values into data; on failure data's fields are left as they were.
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    data.value = param.value;
                    data.tolerance = param.tolerance;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get optional color measurement conditions
        /// </summary>
        /// <param name="uvtype">UV adjustment values</param>
        /// <param name="data">UVadjust condition.(Value, Tolerance)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetTintForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                CMMISDK.API.CMMISDK_UvAdjustIndex param = new CMMISDK.API.CMMISDK_UvAdjustIndex();
                // This is the same read as the overload above, except that the Each variant also
                // receives (int)uvtype. param is filled by ref in the same way.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetEachTintForUvAdjust(instrumentNumber.Value, (int)uvtype, ref param);
                // As in the other getters, value and tolerance reach data only when the result
                // code is normal.
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    data.value = param.value;
                    data.tolerance = param.tolerance;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set optional color measurement conditions
        /// </summary>
        /// <param name="data">UVadjust condition.(Value, Tolerance)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetIsoBrightnessForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // value and tolerance are copied into a fresh native struct. The caller's object
                // is not modified by this setter.
                var outData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex
                {
                    value = data.value,
                    tolerance = data.tolerance
                };
                // This pairs with GetIsoBrightnessForUvAdjust(data): both use the native functions
                // without the Each prefix and carry no data type.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetIsoBrightnessForUvAdjust(instrumentNumber.Value, ref outData);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set optional color measurement conditions
        /// </summary>
        /// <param name="uvtype">UV adjustment values</param>
        /// <param name="data">UVadjust condition.(Value, Tolerance)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetIsoBrightnessForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // The copy is built exactly as in the overload above. Only the native function and
                // the extra uvtype argument differ.
                var outData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex
                {
                    value = data.value,
                    tolerance = data.tolerance
                };
                // This is the Each variant. The enum is cast to its underlying integer and outData
                // goes by ref.
                iResult =
                    CMMISDK.API.CMMISDK_API.CMMISDK_SetEachIsoBrightnessForUvAdjust(instrumentNumber.Value, (int)uvtype, ref outData);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get optional color measurement conditions
        /// </summary>
        /// <param name="data">UVadjust condition.(Value, Tolerance)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetIsoBrightnessForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // A default struct receives the native output; nothing in it is read unless the
                // call reports a normal code.
                CMMISDK.API.CMMISDK_UvAdjustIndex param = new CMMISDK.API.CMMISDK_UvAdjustIndex();
                // This getter takes no data type and so matches SetIsoBrightnessForUvAdjust(data)
                // and its non-Each native function.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetIsoBrightnessForUvAdjust(instrumentNumber.Value, ref param);
                // A non-normal result leaves data's value and tolerance untouched, and the caller
                // learns of the failure only through the returned ReturnMessage.
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    data.value = param.value;
                    data.tolerance = param.tolerance;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get optional color measurement conditions
        /// </summary>
        /// <param name="uvtype">UV adjustment values</param>
        /// <param name="data">UVadjust condition.(Value, Tolerance)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetIsoBrightnessForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data,
            int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                CMMISDK.API.CMMISDK_UvAdjustIndex param = new CMMISDK.API.CMMISDK_UvAdjustIndex();
                // The Each variant receives (int)uvtype as its second argument and fills param by
                // ref.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetEachIsoBrightnessForUvAdjust(instrumentNumber.Value, (int)uvtype,
                    ref param);
                // value and tolerance are copied only on a normal code, the same rule the other
                // UvAdjustIndex getters follow.
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    data.value = param.value;
                    data.tolerance = param.tolerance;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set optional color measurement conditions
        /// </summary>
        /// <param name="data">UVadjust condition.(count, WI, Tint)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetGanzForUvAdjust(UvAdjustGG data, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // count is copied as is. WI and Tint are turned into arrays by ArrayFromList with
                // 5 as its size argument. This method does not compare count with the list
                // lengths.
                var outData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustGG
                {
                    count = data.count,
                    WI = ArrayFromList(data.WI, 5),
                    Tint = ArrayFromList(data.Tint, 5)
                };

                // The non-Each native function takes only the instrument number and the struct, so
                // no data type is involved in this overload.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetGanzForUvAdjust(instrumentNumber.Value, ref outData);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set optional color measurement conditions
        /// </summary>
        /// <param name="uvtype">UV adjustment values</param>
        /// <param name="data">UVadjust condition.(count, WI, Tint)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetGanzForUvAdjust(UvAdjustDataType uvtype, UvAdjustGG data, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // The struct is built the same way as in the overload above: count unchanged, and
                // WI and Tint through ArrayFromList with size 5.
                var outData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustGG
                {
                    count = data.count,
                    WI = ArrayFromList(data.WI, 5),
                    Tint = ArrayFromList(data.Tint, 5)
                };

                // (int)uvtype selects the Each variant's extra argument; outData goes by ref.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetEachGanzForUvAdjust(instrumentNumber.Value, (int)uvtype, ref outData);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get optional color measurement conditions
        /// </summary>
        /// <param name="data">UVadjust condition.(count, WI, Tint)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetGanzForUvAdjust(UvAdjustGG data, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // param is created with default fields and handed to the native call, which fills
                // count, WI and Tint in place.
                CMMISDK.API.CMMISDK_UvAdjustGG param = new CMMISDK.API.CMMISDK_UvAdjustGG();
                // This is the non-Each read, the counterpart of SetGanzForUvAdjust(data).
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetGanzForUvAdjust(instrumentNumber.Value, ref param);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // count is written first. If either array is still null after the call, the
                    // following ToList throws ArgumentNullException, which the catch turns into a
                    // ReturnMessage after count has already changed.
                    data.count = param.count;
                    // WI and Tint are replaced by new lists made from the native arrays, so data
                    // does not share storage with param. Their length is whatever the arrays
                    // returned by the native call hold.
                    data.WI = param.WI.ToList();
                    data.Tint = param.Tint.ToList();
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get optional color measurement conditions
        /// </summary>
        /// <param name="uvtype">UV adjustment values</param>
        /// <param name="data">UVadjust condition.(count, WI, Tint)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetGanzForUvAdjust(UvAdjustDataType uvtype, UvAdjustGG data, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                CMMISDK.API.CMMISDK_UvAdjustGG param = new CMMISDK.API.CMMISDK_UvAdjustGG();
                // The Each variant receives (int)uvtype and fills param by ref, as in the non-Each
                // read above.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetEachGanzForUvAdjust(instrumentNumber.Value, (int)uvtype, ref param);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // On a normal code, count, WI and Tint are replaced in that order, each list
                    // being a new copy of the matching native array.
                    data.count = param.count;
                    data.WI = param.WI.ToList();
                    data.Tint = param.Tint.ToList();
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set EtalonReferenceData, EtalonSpecimenData
        /// </summary>
        /// <param name="comPort">Select communication port of instrument.</param>
        public ReturnMessage SetDataForUvAdjust(UvAdjustDataType datatype, int num, List<double> dataFull,
            List<double> dataCut, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // dataFull and dataCut each become a CMMISDK_Data whose data array comes from
                // ArrayFromList with 39 as the size argument.
                var dataOutFull = new Dradevio.CMMISDK.API.CMMISDK_Data
                {
                    data = ArrayFromList(dataFull, 39)
                };
                var dataOutCut = new Dradevio.CMMISDK.API.CMMISDK_Data
                {
                    data = ArrayFromList(dataCut, 39)
                };
                // Both structs travel by ref in one native call together with (int)datatype and
                // num. num is passed through without any check in this method.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetDataForUvAdjust(instrumentNumber.Value, (int)datatype, num, ref dataOutFull,
                    ref dataOutCut);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get EtalonReferenceData, EtalonSpecimenData
        /// </summary>
        /// <param name="comPort">Select communication port of instrument.</param>
        public ReturnMessage GetDataForUvAdjust(UvAdjustDataType datatype, int num,
            out List<double> dataFull, out List<double> dataCut, int comPort = 0)
        {
            // Out parameters must be assigned on every path, so both lists start as null. They
            // stay null on a port-lookup failure or a non-normal native result.
            dataFull = null;
            dataCut = null;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // Two default structs receive the full and cut data. They are passed by ref in the
                // same order that SetDataForUvAdjust uses.
                CMMISDK.API.CMMISDK_Data dataOutFull = new CMMISDK.API.CMMISDK_Data();
                CMMISDK.API.CMMISDK_Data dataOutCut = new CMMISDK.API.CMMISDK_Data();
                // datatype and num select what is read, mirroring the arguments of
                // SetDataForUvAdjust.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetDataForUvAdjust(instrumentNumber.Value, (int)datatype, num,
                    ref dataOutFull, ref dataOutCut);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // Each list is a fresh copy of its native array made by ToList, with as many
                    // entries as that array holds.
                    dataFull = dataOutFull.data.ToList();
                    dataCut = dataOutCut.data.ToList();
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Execute the UV adjustment
        /// </summary>
        /// <param name="cond">fluorescence lighting filter</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage PerformUvAdjust(CondUvAdjust cond, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // No adjustment data is passed; the call carries only the instrument number and
                // the underlying integer of cond.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_PerformUvAdjust(instrumentNumber.Value, (int)cond);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Using EtalonReferenceData, EtalonSpecimenData for the UV adjustment
        /// </summary>
        /// <param name="cond">fluorescence lighting filter</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage PerformUvAdjustUsingData(CondUvAdjust cond, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // This differs from PerformUvAdjust only in which native function it calls. The
                // arguments are the same instrument number and (int)cond.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_PerformUvAdjustUsingData(instrumentNumber.Value, (int)cond);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// All clear of the Coefficient for UV-adjust.
        /// </summary>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage ClearCoefForUvAdjust(int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // No area, data type or condition is passed, unlike SetCoefForUvAdjust, which
                // addresses a coefficient set by area, uvtype and cond.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_ClearCoefForUvAdjust(instrumentNumber.Value);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set the Coeffecient for UV-adjust.
        /// </summary>
        /// <param name="area">area</param>
        /// <param name="uvtype">Execute UVadjust at uvtype</param>
        /// <param name="cond">fluorescence lighting filter</param>
        /// <param name="coef">UVadjust coef. (coefficient, correction, param, date)</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetCoefForUvAdjust(MeasArea area, UvAdjustDataType uvtype,
            CondUvAdjust cond, UvAdjustCoef coef, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // The DateTime is flattened into six ints in the order year, month, day, hour,
                // minute, second. GetCoefForUvAdjust rebuilds it from the same positions, so both
                // must keep this order. Milliseconds and DateTimeKind are not sent.
                var dateTime = new int[]
                {
                    coef.date.Year,
                    coef.date.Month,
                    coef.date.Day,
                    coef.date.Hour,
                    coef.date.Minute,
                    coef.date.Second
                };
                // coefficient and correction use 39 as ArrayFromList's size argument, and param
                // uses 7; date is the six-element array built above.
                var coefOut = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustCoef
                {
                    coefficient = ArrayFromList(coef.coefficient, 39),
                    correction = ArrayFromList(coef.correction, 39),
                    param = ArrayFromList(coef.param, 7),
                    date = dateTime
                };

                // area, uvtype and cond are cast to their underlying integers, and coefOut goes by
                // ref.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetCoefForUvAdjust(instrumentNumber.Value, (int)area, (int)uvtype,
                    (int)cond, ref coefOut);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Reads the stored UV adjustment coefficients for one area and data type. It reports the
        /// associated condition through cond and replaces coef's coefficient, correction, param and
        /// date only when the native result is normal.
        /// </summary>
        public ReturnMessage GetCoefForUvAdjust(MeasArea area, UvAdjustDataType uvtype,
            out CondUvAdjust cond, UvAdjustCoef coef, int comPort = 0)
        {
            // cond must be assigned before any return, so it starts as CondUvAdjust.UVADJ_NONE.
            // The caller sees that value after a port-lookup failure or a non-normal result.
            cond = CondUvAdjust.UVADJ_NONE;

            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }

                // iCond starts at -1 and is overwritten by the native call through ref. It becomes
                // cond only after a normal result.
                int iCond = -1;
                var coefOut = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustCoef();
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetCoefForUvAdjust(instrumentNumber.Value, (int)area, (int)uvtype,
                    ref iCond, ref coefOut);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // The cast does not check iCond against CondUvAdjust's declared members, so
                    // any integer the native side returns becomes a CondUvAdjust value.
                    cond = (CondUvAdjust)iCond;
                    coef.coefficient = coefOut.coefficient.ToList();
                    coef.correction = coefOut.correction.ToList();
                    coef.param = coefOut.param.ToList();
                    // The DateTime is rebuilt from date[0] to date[5], in the order
                    // SetCoefForUvAdjust writes them. If the values do not form a valid time, for
                    // example month 0, or the array has fewer than six entries, a throw reaches
                    // the catch. By then cond and the three lists have already been replaced.
                    coef.date = new DateTime(coefOut.date[0], coefOut.date[1], coefOut.date[2], coefOut.date[3], coefOut.date[4],coefOut.date[5]);
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ON/OFF the switch to treat a spectral reflectance rate with the negative value as the result of measurement
        /// </summary>
        /// <param name="enable">ON/OFF</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetOutputMinus(OnOff enable, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // (int)enable sends OnOff's underlying integer, and GetOutputMinus casts the
                // returned integer back the same way. Both depend on OnOff keeping the native
                // numbering.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetOutputMinus(instrumentNumber.Value, (int)enable);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get whether the measurement with the spectral reflectance rate with the negative value is admitted as the result of measurement
        /// </summary>
        /// <param name="enable">ON/OFF</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetOutputMinus(out OnOff enable, int comPort = 0)
        {
            // enable defaults to OnOff.OFF, so a failed lookup or native call reports OFF rather
            // than the instrument's setting. Callers need the ReturnMessage to tell the two apart.
            enable = OnOff.OFF;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // outvalue is a local buffer, so the out parameter changes only inside the
                // normal-code branch below.
                int outvalue = 0;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetOutputMinus(instrumentNumber.Value, ref outvalue);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // The cast does not validate outvalue, so an integer outside OnOff's defined
                    // members still becomes an OnOff value.
                    enable = (OnOff)outvalue;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set the measurement diameter
        /// </summary>
        /// <param name="area">Select area type.</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetMeasurementArea(MeasArea area, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // Only the cast area value goes across and no state in this class changes. The
                // coefficient methods still pass their own MeasArea explicitly.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetMeasurementArea(instrumentNumber.Value, (int)area);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get the measurement diameter
        /// </summary>
        /// <param name="area">Select area type.</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetMeasurementArea(out MeasArea area, int comPort = 0)
        {
            // AREA_MAV satisfies the out-assignment rule and is what the caller receives whenever
            // the read fails.
            area = MeasArea.AREA_MAV;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                int outvalue = 0;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetMeasurementArea(instrumentNumber.Value, ref outvalue);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // outvalue is cast to MeasArea only after a normal code; no range check is
                    // made on it.
                    area = (MeasArea)outvalue;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set the measurement type
        /// </summary>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetMeasurementType(MeasType inType, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // Converting into iType first gives the same integer as the inline casts used by
                // the other setters.
                int iType = (int)inType;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetMeasurementType(instrumentNumber.Value, iType);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get the measurement type
        /// </summary>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetMeasurementType(out MeasType outType, int comPort = 0)
        {
            // MEASTYPE_REF is the value returned whenever the lookup or the native call fails.
            outType = MeasType.MEASTYPE_REF;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // iType starts at 0 and is cast into outType only after a normal result.
                int iType = 0;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetMeasurementType(instrumentNumber.Value, ref iType);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    outType = (MeasType)iType;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set the measurement angle
        /// </summary>
        /// <param name="angle">Select angle type.</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetMeasurementAngle(MeasAngle angle, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // (int)angle sends MeasAngle's underlying integer, and GetMeasurementAngle maps
                // the native integer back through the same enum.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetMeasurementAngle(instrumentNumber.Value, (int)angle);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get the measurement angle
        /// </summary>
        /// <param name="angle">Select angle type.</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetMeasurementAngle(out MeasAngle angle, int comPort = 0)
        {
            // default(MeasAngle) is the enum value whose underlying integer is 0, whether or not a
            // member is declared with that value.
            angle = default(MeasAngle);
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                int outvalue = 0;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetMeasurementAngle(instrumentNumber.Value, ref outvalue);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // Like the other enum getters, this cast accepts any integer the native side
                    // returns.
                    angle = (MeasAngle)outvalue;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// ON/OFF of tilt detection for CM-25cd
        /// </summary>
        /// <param name="tilt">ON/OFF</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetTiltDetection(OnOff tilt, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // tilt is sent as the underlying integer of the OnOff member.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetTiltDetection(instrumentNumber.Value, (int)tilt);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get ON/OFF of tilt detection
        /// </summary>
        /// <param name="tilt">ON/OFF</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetTiltDetection(out OnOff tilt, int comPort = 0)
        {
            // OFF is the fallback on every failure path, so a failed read looks like detection
            // switched off unless the ReturnMessage is checked.
            tilt = OnOff.OFF;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                int outvalue = 0;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetTiltDetection(instrumentNumber.Value, ref outvalue);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // tilt takes the native value only after a normal code.
                    tilt = (OnOff)outvalue;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set the measurement mode
        /// </summary>
        /// <param name="Mode">Mode</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetMeasurementMode(MeasCondMode Mode, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // (int)Mode sends the enum's underlying integer; GetMeasurementMode casts the
                // native integer back into MeasCondMode.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetMeasurementMode(instrumentNumber.Value, (int)Mode);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get the measurement mode
        /// </summary>
        /// <param name="Mode">Mode</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetMeasurementMode(out MeasCondMode Mode, int comPort = 0)
        {
            // MeasModeColorAndGloss remains in Mode only when the port lookup fails or an
            // exception occurs before the assignment below.
            Mode = MeasCondMode.MeasModeColorAndGloss;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                int outvalue = 0;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetMeasurementMode(instrumentNumber.Value, ref outvalue);
                // Mode is assigned from outvalue whatever iResult is. After a non-normal result it
                // therefore holds whatever integer is left in outvalue, which starts at 0.
                Mode = (MeasCondMode)outvalue;

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set the measurement condition of specular component
        /// </summary>
        /// <param name="scie">Condition</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetSpecularComponent(MeasCondScie scie, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // scie is sent as the enum's underlying integer.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetSpecularComponent(instrumentNumber.Value, (int)scie);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get the measurement condition of specular component
        /// </summary>
        /// <param name="scie">Condition</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetSpecularComponent(out MeasCondScie scie, int comPort = 0)
        {
            // SC_SCI is what the caller sees after any failed read.
            scie = MeasCondScie.SC_SCI;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                int outvalue = 0;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetSpecularComponent(instrumentNumber.Value, ref outvalue);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // The native integer becomes a MeasCondScie only after a normal code, with no
                    // check against declared members.
                    scie = (MeasCondScie)outvalue;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set the measurement condition of UV
        /// </summary>
        /// <param name="uv">Condition</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetUv(MeasCondUv uv, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // uv is sent as MeasCondUv's underlying integer. SetUvFilter below takes a plain
                // integer position instead.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetUv(instrumentNumber.Value, (int)uv);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get the measurement condition of UV
        /// </summary>
        /// <param name="uv">Condition</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetUv(out MeasCondUv uv, int comPort = 0)
        {
            // UV_100 is the fallback reported on every failure path.
            uv = MeasCondUv.UV_100;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                int outvalue = 0;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetUv(instrumentNumber.Value, ref outvalue);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // The value is cast without range checking and only after a normal result.
                    uv = (MeasCondUv)outvalue;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        #region New Added
        /// <summary>
        /// Set the UV filter wheel position
        /// </summary>
        /// <param name="uv">uv filter wheel position number</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetUvFilter(int uv, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // uv is a plain integer, not an enum, and reaches the native call without any
                // range check in this method.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetUvFilter(instrumentNumber.Value, uv);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get the UV filter wheel position
        /// </summary>
        /// <param name="uv">uv filter wheel position number</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetUvFilter(out int uv, int comPort = 0)
        {
            // uv starts at 0, so a failed read reports position 0; the ReturnMessage tells this
            // apart from a real 0.
            uv = 0;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                int outvalue = 0;
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetUvFilter(instrumentNumber.Value, ref outvalue);
                if (ErrorDefine.IsNormalCode(iResult))
                {
                    // The native value is copied only after a normal code.
                    uv = outvalue;
                }

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set average times for automatic mode. Enableds with Multi Measurement wnen times is 2 or higher
        /// </summary>
        /// <param name="times">number of average</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetAutoAverageTimes(int times, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // No check on times happens here, so values such as 0 or 1 reach the native call
                // as given.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetAutoAverageTimes(instrumentNumber.Value, times);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get average times for automatic mode
        /// </summary>
        /// <param name="times">number of average</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetAutoAverageTimes(out int times, int comPort = 0)
        {
            // times starts at 0 to satisfy the out rule before the try.
            times = 0;
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // times is passed straight to the native call by reference, with no local buffer
                // or IsNormalCode check. After the call it holds whatever the native side left
                // there, which stays 0 if the native side does not write to it.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetAutoAverageTimes(instrumentNumber.Value, ref times);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set average times forced by user for measurement
        /// </summary>
        /// <param name="times">number of average</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage SetManualAverageTimes(int times, int comPort = 0)
        {
            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // times is forwarded unchanged; any range rule is left to the native call and
                // comes back through iResult.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_SetManualAverageTimes(instrumentNumber.Value, times);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get average times forced by user for measurement
        /// </summary>
        /// <param name="times">number of average</param>
        /// <param name="comPort">Select communication port of instrument.</param>
        /// <returns>Error Code</returns>
        public ReturnMessage GetManualAverageTimes(out int times, int comPort = 0)
        {
            // times starts at 0 so the out parameter is assigned before the try.
            times = 0;

            try
            {
                int iResult;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromComPort(comPort));
                }
                // As in GetAutoAverageTimes, times goes by reference directly into the native
                // call. Its value afterward does not depend on whether iResult is normal.
                iResult = CMMISDK.API.CMMISDK_API.CMMISDK_GetManualAverageTimes(instrumentNumber.Value, ref times);

                return ReturnMessageFromErrorCode(iResult, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion
    }
}
