/*
 * Wraps the native CMMISDK calls for calibration data, user calibration, trigger handling,
 * calibration dates and UV adjustment as public methods of the partial ColorManagementMISDK class,
 * each taking an optional comPort. Every public method first maps the port to an instrument number
 * with InstrumentNumberFromComPort; when that yields null, the status comes from
 * ErrorCodeFromComPort and no native call is made. Otherwise the method may check the instrument
 * model and the argument shape, converts managed values into CMMISDK structs, calls CMMISDK_API,
 * and copies results back only when ErrorDefine.IsNormalCode accepts the status. The status and
 * instrument number then become a ReturnMessage through ReturnMessageFromErrorCode, and exceptions
 * raised inside the body are reported through ReturnMessageFromException. The area-based user
 * calibration overloads validate against the model and then delegate to the CalDataType overloads.
 */
namespace Dradevio
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Management;

    using Dradevio.CMMISDK.API;

    public partial class ColorManagementMISDK
    {
        #region Public Methods

        /// <summary>
        /// Writes white calibration data chosen by measurement area and data form. Only CM_25cG and
        /// CM_M6 are accepted, the area and form must map to an API data type, and the list must
        /// hold exactly the model's calibration data count. Each failed check sets a status instead
        /// of throwing, so control always reaches the single ReturnMessageFromErrorCode call at the
        /// end.
        /// </summary>
        public ReturnMessage SetWhiteCalibrationData(MeasArea area, DataForm dataForm, ColorCalData calData, int comPort = 0)
        {
            try
            {
                Int32 status;
                // A null result means the port could not be resolved to an instrument;
                // ErrorCodeFromComPort then supplies the status, and the same null is passed on to
                // ReturnMessageFromErrorCode.
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // A null model means the instrument number has no known model, which is
                    // reported as KmErCannotCommand rather than as an invalid parameter.
                    InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (instrumentModel == null)
                    {
                        status = ErrorDefine.KmErCannotCommand;
                    }
                    else
                    {
                        // Any other model, including CM_23d, is rejected before the area and form
                        // are translated, because ToApiCalDataType is only reached for these two
                        // models.
                        if (instrumentModel != InstrumentModel.CM_25cG && instrumentModel != InstrumentModel.CM_M6)
                        {
                            status = ErrorDefine.KmErCannotCommand;
                        }
                        else
                        {
                            // ToApiCalDataType combines the model, area and data form into the
                            // native data type code; null means that combination has no code and
                            // is reported as KmErInvalidParameter without calling the device.
                            _CMMISDK_CalDataType? datatype = ToApiCalDataType(instrumentModel.Value, area, dataForm);

                            if (datatype == null)
                            {
                                status = ErrorDefine.KmErInvalidParameter;
                            }
                            else
                            {
                                // A null list and a list of the wrong length are treated the same
                                // way. For example, if CalibrationDataCount returns 31 for the
                                // model, a 39-entry list is rejected here even though the native
                                // buffer holds 39 values.
                                if (calData.Data == null || calData.Data.Count != CalibrationDataCount(instrumentModel.Value))
                                {
                                    status = ErrorDefine.KmErInvalidParameter;
                                }
                                else
                                {
                                    // ArrayFromList is given a size of 39, the element count the
                                    // CMMISDK_Data buffer is filled with for every spectral call
                                    // in this class, whatever the length of the list.
                                    CMMISDK_Data data = new CMMISDK_Data { data = ArrayFromList(calData.Data, 39) };
                                    // The nullable data type is cast to Int32 for the native call;
                                    // it cannot be null here because the null case was handled
                                    // above. PlateId is passed through unchanged.
                                    status = CMMISDK_API.CMMISDK_SetWhiteCalibrationData(instrumentNumber.Value, (Int32)datatype, calData.PlateId, ref data);
                                }
                            }
                        }
                    }
                }
                // Success and every failure path share this return, so the message always carries
                // the last status, and the instrument number is null only when port resolution
                // failed.
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                // Any exception thrown in the body, such as a null calData when its Data is read,
                // is converted into a ReturnMessage instead of reaching the caller.
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Writes white calibration data for a caller-chosen CalDataType. Unlike the area-based
        /// overload there is no model restriction and no ToApiCalDataType mapping; the enum value
        /// goes straight to the device, and only the model's data count is checked.
        /// </summary>
        public ReturnMessage SetWhiteCalibrationData(CalDataType dataForm, ColorCalData calData, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (instrumentModel == null)
                    {
                        status = ErrorDefine.KmErCannotCommand;
                    }
                    else
                    {
                        // The model is still needed here, because CalibrationDataCount depends on
                        // it, so a model that cannot be resolved stops the call before the length
                        // check.
                        if (calData.Data == null || calData.Data.Count != CalibrationDataCount(instrumentModel.Value))
                        {
                            status = ErrorDefine.KmErInvalidParameter;
                        }
                        else
                        {
                            CMMISDK_Data data = new CMMISDK_Data { data = ArrayFromList(calData.Data, 39) };
                            // The CalDataType enum value is cast directly to the native integer
                            // code, so the enum's numeric values have to match the codes the
                            // native API expects.
                            status = CMMISDK_API.CMMISDK_SetWhiteCalibrationData(instrumentNumber.Value, (Int32)dataForm, calData.PlateId, ref data);
                        }

                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Reads white calibration data into the caller's calData object, which is filled in place
        /// and must not be null. The same model and area checks as the matching setter run before
        /// the device is queried, so unsupported combinations never reach the native API.
        /// </summary>
        public ReturnMessage GetWhiteCalibrationData(MeasArea area, DataForm dataForm, ColorCalData calData, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (instrumentModel == null)
                    {
                        status = ErrorDefine.KmErCannotCommand;
                    }
                    else
                    {
                        if (instrumentModel != InstrumentModel.CM_25cG && instrumentModel != InstrumentModel.CM_M6)
                        {
                            status = ErrorDefine.KmErCannotCommand;
                        }
                        else
                        {
                            _CMMISDK_CalDataType? datatype = ToApiCalDataType(instrumentModel.Value, area, dataForm);
                            if (datatype == null)
                            {
                                status = ErrorDefine.KmErInvalidParameter;
                            }
                            else
                            {
                                CMMISDK_Data data = new CMMISDK_Data();
                                Int32 plateId = 0;
                                // plateId and the data buffer are passed by reference and filled
                                // by the native call; they are read only after the status is
                                // confirmed normal.
                                status = CMMISDK_API.CMMISDK_GetWhiteCalibrationData(instrumentNumber.Value, (Int32)datatype, ref plateId, ref data);
                                // On an abnormal status calData is left untouched, so the caller
                                // still sees whatever PlateId and Data it held before the call.
                                if (ErrorDefine.IsNormalCode(status))
                                {
                                    calData.PlateId = plateId;
                                    // The list is built from the whole native buffer, so at this
                                    // point it holds every element of data.data, 39 when the
                                    // buffer is the size the setters use.
                                    calData.Data = new List<double>(data.data);
                                    if (IsMeasurementDataSize31(instrumentModel.Value))
                                    {
                                        // For models that measure 31 values, the eight trailing
                                        // entries at indices 31 to 38 are dropped, so a 39-entry
                                        // buffer becomes a 31-entry list that matches
                                        // CalibrationDataCount and can be passed back to the
                                        // setter. RemoveRange throws if the list is shorter than
                                        // 39; that exception is caught below.
                                        calData.Data.RemoveRange(31, 8);
                                    }
                                }
                            }
                        }
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// CalDataType overload of the white calibration reader. It calls the device without
        /// checking the model first and resolves the model only after a successful read, and only
        /// to decide whether to trim the result.
        /// </summary>
        public ReturnMessage GetWhiteCalibrationData(CalDataType dataForm, ColorCalData calData, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_Data data = new CMMISDK_Data();
                    Int32 profileId = 0;
                    // The native plate id comes back through profileId and is stored in
                    // calData.PlateId below; the name differs, the value does not.
                    status = CMMISDK_API.CMMISDK_GetWhiteCalibrationData(instrumentNumber.Value, (Int32)dataForm, ref profileId, ref data);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        calData.PlateId = profileId;
                        calData.Data = new List<double>(data.data);
                        // If the model cannot be resolved the read still counts as successful, and
                        // the list keeps all of its entries untrimmed.
                        InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                        if (instrumentModel != null && IsMeasurementDataSize31(instrumentModel.Value))
                        {
                            calData.Data.RemoveRange(31, 8);
                        }
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Writes gloss calibration data for an area. No model or value check is made here: the
        /// area enum is cast to its integer code and the plate id and single double value are
        /// passed straight to the native call, so all validation happens on the device side.
        /// </summary>
        public ReturnMessage SetGlossCalibrationData(MeasArea area, GlossCalData calData, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    status = CMMISDK_API.CMMISDK_SetGlossCalibrationData(instrumentNumber.Value, (Int32)area, calData.PlateId, calData.Data);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Reads the gloss calibration plate id and value for an area into the caller's calData,
        /// which must not be null.
        /// </summary>
        public ReturnMessage GetGlossCalibrationData(MeasArea area, GlossCalData calData, int comPort = 0)
        {
            try
            {
                Int32 status = new Int32();
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    Int32 profileId = 0;
                    Double data = 0.0;
                    status = CMMISDK_API.CMMISDK_GetGlossCalibrationData(instrumentNumber.Value, (Int32)area, ref profileId, ref data);
                    // Both fields are assigned only on a normal status; otherwise calData keeps
                    // its previous values.
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        calData.PlateId = profileId;
                        calData.Data = data;

                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        #endregion

        #region ConvertPrivateMethods

        /// <summary>
        /// Maps a measurement area to the CalDataType used by the CM_25cG user calibration
        /// overloads: AREA_MAV to CALTYPE_MAV and AREA_SAV to CALTYPE_SAV.
        /// </summary>
        protected static CalDataType? ToCalDataType25cG(MeasArea area)
        {
            switch (area)
            {
                case MeasArea.AREA_MAV:
                    return CalDataType.CALTYPE_MAV;
                case MeasArea.AREA_SAV:
                    return CalDataType.CALTYPE_SAV;
                // Every other area returns null, which the callers report as KmErInvalidParameter
                // before any device call is made.
                default:
                    return null;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Area-based user calibration writer, valid only for CM_25cG. It converts the integer
        /// plate id to text and hands the work to the CalDataType overload, which repeats port
        /// resolution and applies its own model and length checks before writing.
        /// </summary>
        public ReturnMessage SetUserCalibrationData(MeasArea area, UserCalData calData, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    // A null model also fails this test, because comparing a null nullable with a
                    // value yields not-equal, so an unresolved model is reported as
                    // KmErCannotCommand here as well.
                    if (instrumentModel != InstrumentModel.CM_25cG)
                    {
                        status = ErrorDefine.KmErCannotCommand;
                    }
                    else
                    {
                        CalDataType? datatype = ToCalDataType25cG(area);
                        if (datatype == null)
                        {
                            status = ErrorDefine.KmErInvalidParameter;
                        }
                        else
                        {
                            UserCalData2 cd = new UserCalData2();
                            cd.Data = calData.Data;
                            // The integer plate id is stored as its decimal text, so an id of 12
                            // becomes "12"; the delegated overload then encodes that text into the
                            // 16-byte native id.
                            cd.PlateId = calData.PlateId.ToString();
                            // The delegated result is returned as is, skipping this method's own
                            // final ReturnMessageFromErrorCode; the inner call resolves comPort
                            // again and reports its own instrument number.
                            return this.SetUserCalibrationData(datatype.Value, cd, comPort);
                        }
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Writes user calibration data with a text plate id for any model except CM_M6 and CM_23d.
        /// The list must have exactly the model's calibration data count; it is copied into the
        /// 39-entry native buffer, and the id is encoded into a 16-byte field before the native
        /// write.
        /// </summary>
        public ReturnMessage SetUserCalibrationData(CalDataType dataForm, UserCalData2 calData, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // User calibration data cannot be set in CM-M6 and CM-23d
                    InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (instrumentModel == null)
                    {
                        status = ErrorDefine.KmErCannotCommand;
                    }
                    else
                    {
                        // This is a blocklist, so any other model that resolves passes on to the
                        // length check, unlike the white calibration setter, which lists its
                        // allowed models instead.
                        if (instrumentModel == InstrumentModel.CM_M6 || instrumentModel == InstrumentModel.CM_23d)
                        {
                            status = ErrorDefine.KmErCannotCommand;
                        }
                        else
                        {
                            // A null list and a list of the wrong length both yield
                            // KmErInvalidParameter without contacting the device.
                            if (calData.Data == null || calData.Data.Count != CalibrationDataCount(instrumentModel.Value))
                            {
                                status = ErrorDefine.KmErInvalidParameter;
                            }
                            else
                            {
                                CMMISDK_Data data = new CMMISDK_Data { data = ArrayFromList(calData.Data, 39) };
                                // ByteArrayFromString is given a length of 16 for the id field of
                                // CMMISDK_UserCalId; the third argument true is passed through as
                                // is.
                                CMMISDK_UserCalId userCalId = new CMMISDK_UserCalId() { id = ByteArrayFromString(calData.PlateId, 16, true) };
                                status = CMMISDK_API.CMMISDK_SetUserCalibrationData(instrumentNumber.Value, (Int32)dataForm, ref userCalId, ref data);
                                // This early return produces the same message the shared return
                                // below would, since both use the status just obtained from the
                                // native call.
                                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
                            }
                        }
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Area-based user calibration reader, valid only for CM_25cG. It reads through the
        /// CalDataType overload into a temporary UserCalData2 and then copies the list and the
        /// plate id, converting the text id back into an integer for the caller.
        /// </summary>
        public ReturnMessage GetUserCalibrationData(MeasArea area, UserCalData calData, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (instrumentModel != InstrumentModel.CM_25cG)
                    {
                        status = ErrorDefine.KmErCannotCommand;
                    }
                    else
                    {
                        CalDataType? datatype = ToCalDataType25cG(area);
                        if (datatype == null)
                        {
                            status = ErrorDefine.KmErInvalidParameter;
                        }
                        else
                        {
                            UserCalData2 cd = new UserCalData2();
                            // The inner call performs its own port resolution, native read and
                            // trimming; its ReturnMessage becomes this method's result unless the
                            // plate id fails to parse.
                            ReturnMessage rc = this.GetUserCalibrationData(datatype.Value, cd, comPort);
                            // Nothing is copied into calData when the inner read reports an
                            // abnormal code, so the caller's object keeps its earlier contents.
                            if (ErrorDefine.IsNormalCode(rc.errorCode))
                            {
                                // The data list is copied before the plate id is checked, so even
                                // when the id then fails to parse, calData.Data already holds the
                                // newly read values.
                                calData.Data = cd.Data;
                                int trial = 0;
                                // The text id must parse as a 32-bit integer; "12" passes, while
                                // text such as "A1" or an empty string fails and the method
                                // returns a message built from code 190 instead of the inner
                                // result.
                                if (!Int32.TryParse(cd.PlateId, out trial))
                                {
                                    return this.ReturnMessageFromErrorCode(190, instrumentNumber);
                                }
                                // This parses the same string that TryParse has just accepted, so
                                // it cannot fail here and yields the same value as trial.
                                calData.PlateId = Int32.Parse(cd.PlateId);
                            }
                            // On both success and inner failure the delegated message is returned
                            // unchanged, so its status and instrument number are the ones the
                            // inner call reported.
                            return rc;
                        }
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Reads user calibration data for a CalDataType into the caller's UserCalData2, decoding
        /// the 16-byte native id into text. No model check is made before the read; the model is
        /// resolved only afterwards to decide whether to trim the list to 31 values.
        /// </summary>
        public ReturnMessage GetUserCalibrationData(CalDataType dataForm, UserCalData2 calData, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_Data data = new CMMISDK_Data();
                    CMMISDK_UserCalId userCalId = new CMMISDK_UserCalId();
                    status = CMMISDK_API.CMMISDK_GetUserCalibrationData(instrumentNumber.Value, (Int32)dataForm, ref userCalId, ref data);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        // The plate id is decoded from the native byte array, and the list is
                        // built from the whole native data buffer.
                        calData.PlateId = StringFromByteArray(userCalId.id);
                        calData.Data = new List<double>(data.data);
                    }
                    else
                    {
                        // A failed read returns at once, leaving calData unchanged and skipping
                        // the model lookup and trimming.
                        return this.ReturnMessageFromErrorCode(status, instrumentNumber);
                    }
                    InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (instrumentModel != null && IsMeasurementDataSize31(instrumentModel.Value))
                    {
                        // As in the white calibration readers, models with 31-value measurements
                        // lose the entries at indices 31 to 38, and an unresolved model leaves the
                        // list at full length.
                        calData.Data.RemoveRange(31, 8);
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Turns the instrument's user calibration on or off by passing the OnOff value's integer
        /// code straight to the native call; no model check is made.
        /// </summary>
        public ReturnMessage SetUserCalibrationEnable(OnOff UserCalEnable, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    status = CMMISDK_API.CMMISDK_SetUserCalibrationEnable(instrumentNumber.Value, (Int32)UserCalEnable);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        public ReturnMessage GetUserCalibrationEnable(out OnOff UserCalEnable, int comPort = 0)
        {
            // The out value is set before the try so it is defined on every return path, including
            // port failure and exceptions, and stays OFF unless a read succeeds.
            UserCalEnable = OnOff.OFF;
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    Int32 _userCalEnable = 0;
                    status = CMMISDK_API.CMMISDK_GetUserCalibrationEnable(instrumentNumber.Value, ref _userCalEnable);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        // The native integer is cast straight to OnOff, so it relies on the device
                        // codes matching the enum's numeric values.
                        UserCalEnable = (OnOff)_userCalEnable;
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Set the triggger mode
        /// </summary>
        public ReturnMessage SetTriggerMode(OnOff triggerMode, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The OnOff value is passed as its integer code without any model or state
                    // check.
                    status = CMMISDK_API.CMMISDK_SetTriggerMode(instrumentNumber.Value, (Int32)triggerMode);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get the trigger mode
        /// </summary>
        public ReturnMessage GetTriggerMode(out OnOff triggerMode, int comPort = 0)
        {
            // OFF is the value the caller sees whenever the read fails or an exception occurs.
            triggerMode = OnOff.OFF;
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    Int32 data = 0;
                    status = CMMISDK_API.CMMISDK_GetTriggerMode(instrumentNumber.Value, ref data);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        // The native integer becomes OnOff by a direct cast, in the same way as in
                        // GetUserCalibrationEnable.
                        triggerMode = (OnOff)data;
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Clear the triggger data
        /// </summary>
        public ReturnMessage DeleteTriggerData(int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Deleting the trigger data maps onto the native clear call; the method
                    // returns only the status and has no further result.
                    status = CMMISDK_API.CMMISDK_ClearTriggerData(instrumentNumber.Value);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Confirm the triggger data exists
        /// </summary>
        public ReturnMessage IsThereTriggerData(out IsThereData IsThereData, int comPort = 0)
        {
            // The out value starts as NO, so a failed or interrupted query reports that there is
            // no trigger data.
            IsThereData = Dradevio.IsThereData.NO;
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    Int32 data = 0;
                    status = CMMISDK_API.CMMISDK_IsTriggerData(instrumentNumber.Value, ref data);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        // The native flag is cast directly to the IsThereData enum, so its numeric
                        // values must match the codes the device returns.
                        IsThereData = (IsThereData)data;
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        ///  Get the zero calibration date/time
        /// </summary>
        public ReturnMessage GetZeroCalibrationDate(DateType dateType, out DateTime date, int comPort = 0)
        {
            // DateTime.MinValue is the result on every failure path, so callers can tell a missing
            // date apart from a real one by checking for it.
            date = DateTime.MinValue;
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_DateTime d = new CMMISDK_DateTime();
                    // The date type selects which zero calibration date is read, and its enum
                    // value is passed as the native integer code.
                    status = CMMISDK_API.CMMISDK_GetZeroCalibrationDate(instrumentNumber.Value, (Int32)dateType, ref d);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        // ToDateTime converts the native date struct; the same second argument,
                        // false, is used in all four calibration date readers.
                        date = ToDateTime(d, false);
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        ///  Get the white calibration date/time
        /// </summary>
        public ReturnMessage GetWhiteCalibrationDate(out DateTime date, int comPort = 0)
        {
            // Starts as DateTime.MinValue and is replaced only when the native read reports a
            // normal status.
            date = DateTime.MinValue;
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_DateTime d = new CMMISDK_DateTime();
                    status = CMMISDK_API.CMMISDK_GetWhiteCalibrationDate(instrumentNumber.Value, ref d);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        date = ToDateTime(d, false);
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        ///  Get the gloss calibration date/time
        /// </summary>
        public ReturnMessage GetGlossCalibrationDate(out DateTime date, int comPort = 0)
        {
            // Starts as DateTime.MinValue and is replaced only when the native read reports a
            // normal status.
            date = DateTime.MinValue;
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_DateTime d = new CMMISDK_DateTime();
                    status = CMMISDK_API.CMMISDK_GetGlossCalibrationDate(instrumentNumber.Value, ref d);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        date = ToDateTime(d, false);
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        ///  Get the user calibration date/time
        /// </summary>
        public ReturnMessage GetUserCalibrationDate(out DateTime date, int comPort = 0)
        {
            // Starts as DateTime.MinValue and is replaced only when the native read reports a
            // normal status.
            date = DateTime.MinValue;
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_DateTime d = new CMMISDK_DateTime();
                    status = CMMISDK_API.CMMISDK_GetUserCalibrationDate(instrumentNumber.Value, ref d);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        date = ToDateTime(d, false);
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// UV Adjustment information is initialized
        /// </summary>
        public ReturnMessage ClearUvAdjustInfo(int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Resets the instrument's UV adjustment information through a single native
                    // call with no other argument.
                    status = CMMISDK_API.CMMISDK_ClearUvAdjustInfo(instrumentNumber.Value);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Set the profile for UV Adjustment
        /// </summary>
        public ReturnMessage SetProfileForUvAdjust(List<double> data, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // Unlike the calibration setters, the list length is not checked against the
                    // model; it is passed straight to ArrayFromList with the 39-element buffer
                    // size.
                    CMMISDK_Data param = new CMMISDK_Data { data = ArrayFromList(data, 39) };
                    status = CMMISDK_API.CMMISDK_SetProfileForUvAdjust(instrumentNumber.Value, ref param);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Set the spectral data of standard plate for UV adjustment
        /// </summary>
        public ReturnMessage SetProfileForUvAdjust(UvAdjustDataType uvtype, List<double> data, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_Data param = new CMMISDK_Data { data = ArrayFromList(data, 39) };
                    // The UvAdjustDataType overload calls the native per-type variant, passing the
                    // type as its integer code together with the same 39-element buffer.
                    status = CMMISDK_API.CMMISDK_SetEachProfileForUvAdjust(instrumentNumber.Value, (Int32)uvtype, ref param);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get the spectral data for UV Adjustment
        /// </summary>
        public ReturnMessage GetProfileForUvAdjust(out List<double> data, int comPort = 0)
        {
            // The out list stays null when the read fails, so callers must check the result or the
            // list before using it.
            data = null;
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_Data profile = new CMMISDK_Data();
                    status = CMMISDK_API.CMMISDK_GetProfileForUvAdjust(instrumentNumber.Value, ref profile);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        // The list holds the whole native buffer without model-based trimming,
                        // unlike the calibration readers.
                        data = new List<double>(profile.data);
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get the spectral data of standard plate for UV adjustment
        /// </summary>
        public ReturnMessage GetProfileForUvAdjust(UvAdjustDataType uvtype, out List<double> data, int comPort = 0)
        {
            data = null;
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_Data profile = new CMMISDK_Data();
                    status = CMMISDK_API.CMMISDK_GetEachProfileForUvAdjust(instrumentNumber.Value, (Int32)uvtype, ref profile);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        // As in the other overload, the untrimmed native buffer is copied in full
                        // into a new list.
                        data = new List<double>(profile.data);
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Set the standard WI for UV Adjustment
        /// </summary>
        public ReturnMessage SetWiForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The value and tolerance are copied field by field from the managed index
                    // into the native struct before it is passed by reference.
                    CMMISDK_UvAdjustIndex param = new CMMISDK_UvAdjustIndex { value = data.value, tolerance = data.tolerance };
                    status = CMMISDK_API.CMMISDK_SetWiForUvAdjust(instrumentNumber.Value, ref param);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Set the standard State specific WI for UV adjustment
        /// </summary>
        public ReturnMessage SetWiForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The per-type variant takes the UvAdjustDataType as its integer code
                    // alongside the same value and tolerance struct.
                    CMMISDK_UvAdjustIndex param = new CMMISDK_UvAdjustIndex { value = data.value, tolerance = data.tolerance };
                    status = CMMISDK_API.CMMISDK_SetEachWiForUvAdjust(instrumentNumber.Value, (Int32)uvtype, ref param);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get the standard WI for UV Adjustment
        /// </summary>
        public ReturnMessage GetWiForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            // Fills a caller-supplied UvAdjustIndex in place instead of using an out parameter, so
            // data must be a non-null object; a null would throw once a successful read assigns
            // its fields, and the catch turns that into an exception message.
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_UvAdjustIndex param = new CMMISDK_UvAdjustIndex();
                    status = CMMISDK_API.CMMISDK_GetWiForUvAdjust(instrumentNumber.Value, ref param);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        // Both fields are replaced together only on a normal status; on failure
                        // the caller's object keeps its earlier values.
                        data.value = param.value;
                        data.tolerance = param.tolerance;
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get the standard status specified WI for UV Adjustment
        /// </summary>
        public ReturnMessage GetWiForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    CMMISDK_UvAdjustIndex param = new CMMISDK_UvAdjustIndex();
                    // The per-type read fills the native struct for the given UvAdjustDataType;
                    // its fields are copied into data only on success.
                    status = CMMISDK_API.CMMISDK_GetEachWiForUvAdjust(instrumentNumber.Value, (Int32)uvtype, ref param);
                    if (ErrorDefine.IsNormalCode(status))
                    {
                        data.value = param.value;
                        data.tolerance = param.tolerance;
                    }
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        ///  Set the standard Ti for UV Adjustment
        /// </summary>
        public ReturnMessage SetTintForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                Int32 status;
                int? instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    status = this.ErrorCodeFromComPort(comPort);
                }
                else
                {
                    // The tint index uses the same value and tolerance layout as the WI setters,
                    // copied into the native struct before the call.
                    CMMISDK_UvAdjustIndex param = new CMMISDK_UvAdjustIndex { value = data.value, tolerance = data.tolerance };
                    status = CMMISDK_API.CMMISDK_SetTintForUvAdjust(instrumentNumber.Value, ref param);
                }
                return this.ReturnMessageFromErrorCode(status, instrumentNumber);
            }
            catch (Exception ex)
            {
                return this.ReturnMessageFromException(ex);
            }
        }

        #endregion
    }
}
