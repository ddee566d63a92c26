using Dradevio.CMMISDK.API;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.DemoLegacySDK
{
    /// <summary>
    /// Test Measurement Class
    /// </summary>
    public class TestMeasurement
    {
        private TestMeasCapability capability;
        private bool _isUserEnable;
        private bool _isMeasured;
        private int _measArea;
        private int _measType;
        private int _measScie;
        private int _measUv;
        private int _dataNum;
        private int _dataNumForUvAdjust;

        /// <summary>
        /// Constructor
        /// </summary>
        public TestMeasurement()
        {
            capability = new TestMeasCapability(false, false, false, false);
        }


        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="inParam">Device Parameters string-string dictionary object</param>
        /// <param name="inCapability">Instrument Capability</param>
        /// <param name="inArea">Measurement area</param>
        /// <param name="inType">Measurement type</param>
        /// <param name="inScie">Measurement spectral component</param>
        /// <param name="inIsZeroCalComp">zero calibration complete</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError Initialize(Dictionary<string, string> inParam, TestMeasCapability inCapability,
            MeasArea inArea, MeasType inType, MeasScie inScie, bool inIsZeroCalComp)
        {
            // The null check runs before any state changes, so a rejected call leaves the previous
            // state as it was.
            if (inParam == null || inCapability == null || inArea == null || inType == null || inScie == null)
            {
                return LegacySdkError.ErInvalidParameter;
            }

            this.capability = inCapability;
            this._isMeasured = false;
            this._isUserEnable = false;
            this._measArea = inArea.Data;
            this._measType = inType.Data;
            this._measScie = inScie.Data;
            // UV, the counters and the flags restart from zero. The area, type and component come
            // from the arguments.
            this._measUv = 0;
            this._dataNum = 0;
            this._dataNumForUvAdjust = 0;
            
            // The zero flag is written as the ValueDone or ValueUndone string because the
            // parameter dictionary stores only strings.
            InitMeasCondition(inParam, inArea, inType, inScie, 
                (inIsZeroCalComp) ? TestMeasData.ValueDone : TestMeasData.ValueUndone);

            return LegacySdkError.Success;
        }

        /// <summary>
        /// Keys take the form &lt;key&gt;_&lt;area&gt;_&lt;type&gt; for every combination of the
        /// supported areas and types. When a capability list is missing or empty, only the passed
        /// value is used, so at least one key is always written.
        /// </summary>
        private void InitMeasCondition(Dictionary<string, string> inParam, MeasArea inArea,
            MeasType inType, MeasScie inScie, string inZeroCalComp)
        {
            /** For every supported measurement condition, set zero calibration to the given state and white/user calibration to OFF. **/
            MeasArea supArea;

            if (CheckCapability(inArea))
            {
                supArea = inArea;
            }
            else
            {
                supArea = new MeasArea();
                // This builds a one-item capability list holding the current area. The nested
                // loops then still write the current condition.
                supArea.Capability.SetProperty(new List<int>() { inArea.Data });
            }

            MeasType supType = new MeasType();

            if (CheckCapability(inType))
            {
                supType = inType;
            }
            else
            {
                supType = new MeasType();
                supType.Capability.SetProperty(new List<int>() { inType.Data });
            }

            foreach (int setArea in supArea.Capability.GetProperty())
            {
                foreach (int setType in supType.Capability.GetProperty())
                {
                    // This suffix ties each calibration flag and date to one area and type pair.
                    // The other methods rebuild it the same way from _measArea and _measType.
                    string keyCondition = "_" + setArea.ToString() + "_" + setType.ToString();

                    inParam[TestMeasData.KeyDeviceIsZeroCalibrationComplete + keyCondition] = inZeroCalComp;

                    // The date keys are written only when the zero flag is set to done. The date
                    // getters read them only after checking that flag.
                    if (inZeroCalComp == TestMeasData.ValueDone)
                    {
                        this.GetDateTimeNow(inParam, TestMeasData.KeyDeviceZeroCalibrationDate, keyCondition);
                    }

                    // White and user calibration always start undone, whatever the zero state.
                    inParam[TestMeasData.KeyDeviceIsWhiteCalibrationComplete + keyCondition] = TestMeasData.ValueUndone;
                    inParam[TestMeasData.KeyDeviceIsUserCalibrationComplete + keyCondition] = TestMeasData.ValueUndone;
                }
            }
        }

        /// <summary>
        /// This returns true only when a non-empty capability list exists. Null or empty lists fall
        /// back to the passed value alone.
        /// </summary>
        private bool CheckCapability(ICapabilityListSetting inSetting)
        {
            /** Checks the inSetting Capability property. **/
            return (inSetting != null && inSetting.Capability != null && 
                inSetting.Capability.GetProperty() != null && inSetting.Capability.GetProperty().Count != 0);
        }

        /// <summary>
        /// Set White Calibration Data
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        public void SetWhiteCalibrationData(Dictionary<string, string> param)
        {
            // Despite its name, this method only clears the white flag for the current area and
            // type, which forces a new white calibration.
            string keyCondition = "_" + _measArea.ToString() + "_" + _measType.ToString();

            /** Set the current measurement condition for white calibration to OFF **/
            param[TestMeasData.KeyDeviceIsWhiteCalibrationComplete + keyCondition] = TestMeasData.ValueUndone;
        }

        /// <summary>
        /// Set User Calibration Data
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        public void SetUserCalibrationData(Dictionary<string, string> param)
        {
            // Despite its name, this method only clears the user flag for the current area and
            // type.
            string keyCondition = "_" + _measArea.ToString() + "_" + _measType.ToString();

            /** Set the current measurement condition for user calibration to OFF **/
            param[TestMeasData.KeyDeviceIsUserCalibrationComplete + keyCondition] = TestMeasData.ValueUndone;
        }

        /// <summary>
        /// Set Measurement Area
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="inArea">Measurement area</param>
        public void SetMeasurementArea(Dictionary<string, string> param, int inArea)
        {
            // Only the area number changes. Calibration keys for the new area must already exist
            // from Initialize for the direct indexer reads elsewhere.
            this._measArea = inArea;
        }

        /// <summary>
        /// Set Measurement Type
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="inType">Measurement type</param>
        public void SetMeasurementType(Dictionary<string, string> param, int inType)
        {
            this._measType = inType;
        }

        /// <summary>
        /// Set Measurement Spectral Component
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="inScie">Measurement spectral component</param>
        public void SetMeasurementScie(Dictionary<string, string> param, _CMMISDK_SpecularComponent inScie)
        {
            this._measScie = (int)inScie;
        }

        /// <summary>
        /// Set Measurement UV
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="inUv">Ultraviolet light</param>
        public void SetMeasurementUv(Dictionary<string, string> param, _CMMISDK_Uv inUv)
        {
            this._measUv = (int)inUv;
        }

        /// <summary>
        /// Gets Calibration Status
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="calStatus">Calibration status for the current measurement conditions.</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError GetCalibrationStatus(Dictionary<string, string> param, out _CMMISDK_CalStatus calStatus)
        {
            /** Gets the state of the calibration data for the current measurement conditions. **/
            calStatus = GetCalibrationStatus(param);
            return LegacySdkError.Success;
        }

        /// <summary>
        /// Zero calibration takes priority over the others. After that, _isUserEnable picks whether
        /// user or white calibration is needed for StatusOk. Only Initialize assigns _isUserEnable,
        /// and it sets it to false.
        /// </summary>
        private _CMMISDK_CalStatus GetCalibrationStatus(Dictionary<string, string> param)
        {
            bool zero = false;
            bool white = false;
            bool user = false;

            /** Assigns keys and flags set in the param to 3 local flags. **/
            AllocateStatus(param, ref zero, ref white, ref user);

            _CMMISDK_CalStatus status = _CMMISDK_CalStatus.StatusZero;
            if (!zero)
            {
                /** Returns  the StatusZero object when the zero calibration flag is undone. **/
                return status;
            }

            if (_isUserEnable)
            {
                /** Returns  the StatusUser/StatusOk object according to whether the user calibration flag is complete or undone. **/
                status = (user) ? _CMMISDK_CalStatus.StatusMeasure : _CMMISDK_CalStatus.StatusUser;
            }
            else
            {
                /** Returns  the StatusWhite/StatusOk object according to whether the white calibration flag is complete or undone. **/
                status = (white) ? _CMMISDK_CalStatus.StatusMeasure : _CMMISDK_CalStatus.StatusWhite;
            }

            return status;
        }

        /// <summary>
        /// Assigns keys and flags set in the param to 3 local flags.
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="s_zero">Zero complete</param>
        /// <param name="s_white">White complete</param>
        /// <param name="s_user">User complete</param>
        private void AllocateStatus(Dictionary<string, string> param, ref bool s_zero, ref bool s_white, ref bool s_user)
        {
            string keyCondition = "_" + this._measArea.ToString() + "_" + this._measType.ToString();
            // If the zero key is absent, zero stays false, but the white and user flags are still
            // read. If the key is present but not done, the method returns early and all three
            // stay false.
            if (param.ContainsKey(TestMeasData.KeyDeviceIsZeroCalibrationComplete + keyCondition))
            {
                if (param[TestMeasData.KeyDeviceIsZeroCalibrationComplete + keyCondition] == TestMeasData.ValueDone)
                {
                    s_zero = true;
                }
                else
                {
                    return;
                }
            }
            if (param.ContainsKey(TestMeasData.KeyDeviceIsWhiteCalibrationComplete + keyCondition)
                && param[TestMeasData.KeyDeviceIsWhiteCalibrationComplete + keyCondition] == TestMeasData.ValueDone)
            {
                s_white = true;
            }
            if (param.ContainsKey(TestMeasData.KeyDeviceIsUserCalibrationComplete + keyCondition)
                && param[TestMeasData.KeyDeviceIsUserCalibrationComplete + keyCondition] == TestMeasData.ValueDone)
            {
                s_user = true;
            }
        }

        /// <summary>
        /// Perfroms Calibration
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="calType">Calibration type</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError PerformCalibration(Dictionary<string, string> param, CalibrationType calType)
        {
            LegacySdkError nResult = LegacySdkError.Success;
            // Only the zero step clears white and user calibration. White and user calibration
            // first require zero calibration for the current area and type.
            if (calType == CalibrationType.Zero)                                                        /** Perform zero calibration. **/
            {
                nResult = PerformZeroCalibration(param);
            }
            else if (calType == CalibrationType.White)                                                  /** Perform white calibration. **/
            {
                nResult = PerformWhiteCalibration(param);
            }
            else if (calType == CalibrationType.User)                                                   /** Performs user calibration. **/
            {
                // User calibration is rejected when the capability does not support it, before any
                // flags are touched.
                if (this.capability.IsUser)
                {
                    nResult = PerformUserCalibration(param);
                }
                else
                {
                    nResult = LegacySdkError.ErInvalidParameter;
                }
            }
            else
            {
                nResult = LegacySdkError.ErInvalidParameter;                                            /** Notifies the contents of the argument if it is incorrect. **/
            }

            return nResult;
        }

        /// <summary>
        ///  Performs single measurement.
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError PerformMeasurement(Dictionary<string, string> param)
        {
            // A new normal measurement cancels any pending UV-adjust rows, so GetMeasurementData
            // goes back to the rotating canned data.
            this._dataNumForUvAdjust = 0;
            // The counter advances through 0 to 49 and wraps back to 0 on the 50th measurement.
            // This changes which canned row is returned.
            this._dataNum++;
            if (this._dataNum >= 50)
            {
                this._dataNum = 0;
            }

            /** Returns result of single measurement. **/
            return LegacySdkError.Success;
        }

        /// <summary>
        ///  Performs single measurement for UV adjust.
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError PerformMeasurementForUvAdjust(Dictionary<string, string> param)
        {
            int nResult = (int)LegacySdkError.Success;

            // Two UV-adjust rows become available for the following data reads.
            this._dataNumForUvAdjust = 2;

            /** Returns the result of a single measurement for UV calibration. **/
            return (LegacySdkError)nResult;
        }


        /// <summary>
        /// Polls the measurement result with polling.
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError PollingMeasurement(Dictionary<string, string> param)
        {
            /** Gets the result of the measurement. **/
            switch (this.GetCalibrationStatus(param))
            {
                case _CMMISDK_CalStatus.StatusZero:
                    return LegacySdkError.ErCalibrationZeroRequired;
                case _CMMISDK_CalStatus.StatusWhite:
                    return LegacySdkError.ErCalibrationWhiteRequired;
                case _CMMISDK_CalStatus.StatusUser:
                    return LegacySdkError.ErCalibrationUserRequired;
                default:
                    // This flag stays set until a calibration clears it or Initialize runs again.
                    this._isMeasured = true;
                    break;
            }

            return LegacySdkError.Success;
        }

        /// <summary>
        /// Gets the measured data measData
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="inDataType">Measurement data type</param>
        /// <param name="measData">measured data string. </param>
        /// <param name="instrumentInfo">InstrumentInfo object.</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError GetMeasurementData(Dictionary<string, string> param, _CMMISDK_DataType inDataType, out string measData, InstrumentInfo instrumentInfo)
        {
            LegacySdkError ret = LegacySdkError.Success;
            
            /** Gets the measurement data of the requested index. If measurement is not completed, set ER_NO_DATA and return the result. **/
            if (!_isMeasured)
            {
                measData = TestMeasData.DataNone;
                return LegacySdkError.ErNoData;
            }

            if (capability.IsMultiAngle)
            {
                // Multi-angle instruments skip the specular-component filtering and always return
                // a canned row chosen by the rotating counter and the data type.
                measData = TestMeasData.Data[MeasDataCountPlus((int)inDataType)];
            }
            else
            {
                /**
                 * If the argument setting and the index type do not match, set ER_NO_DATA, and then return the result.
                 * When measScie is SCI_ONLY
                 *  DATATYPE_SPEC, DATATYPE_SCI_UVFULL, DATATYPE_SCI_UVCUT, DATATYPE_SCI_UVADJ, DATATYPE_SCE_UVADJ, DATATYPE_TRA are all good.
                 *  
                 * When measScie is SCE_ONLY
                 *  DATATYPE_SCE, DATATYPE_SCE_UVFULL, DATATYPE_SCE_UVCUT, DATATYPE_SCE_UVADJ, DATATYPE_SCI_UVADJ, DATATYPE_TRA are all good.
                 * **/
                /** Check the value of the argument measScie. **/
                if (this.capability.IsScie && this._measScie != (int)_CMMISDK_SpecularComponent.SC_SCIE)
                {
                    if (this._measScie == (int)_CMMISDK_SpecularComponent.SC_SCI)
                    {
                        switch (inDataType)
                        {
                            case _CMMISDK_DataType.DATATYPE_SPEC:
                            case _CMMISDK_DataType.DATATYPE_SCI_UVFULL:
                            case _CMMISDK_DataType.DATATYPE_SCI_UVCUT:
                            case _CMMISDK_DataType.DATATYPE_SCI_UVADJ:
                            case _CMMISDK_DataType.DATATYPE_SCE_UVADJ:
                            case _CMMISDK_DataType.DATATYPE_TRA:
                                break;
                            default:
                                ret = LegacySdkError.ErNoData;
                                break;

                        }
                    }
                    else if (this._measScie == (int)_CMMISDK_SpecularComponent.SC_SCE)
                    {
                        switch (inDataType)
                        {
                            case _CMMISDK_DataType.DATATYPE_SCE:
                            case _CMMISDK_DataType.DATATYPE_SCE_UVFULL:
                            case _CMMISDK_DataType.DATATYPE_SCE_UVCUT:
                            case _CMMISDK_DataType.DATATYPE_SCE_UVADJ:
                            case _CMMISDK_DataType.DATATYPE_SCI_UVADJ:
                            case _CMMISDK_DataType.DATATYPE_TRA:
                                break;
                            default:
                                ret = LegacySdkError.ErNoData;
                                break;
                        }
                    }
                    else
                    {
                        ret = LegacySdkError.ErNoData;
                    }
                }

                // After PerformMeasurementForUvAdjust the UV-adjust rows are served from the last
                // one back. The counter drops only when DATATYPE_SCE is requested, so it can serve
                // one row per SCE read until it reaches 0. After that, normal data is returned
                // again.
                if (_dataNumForUvAdjust > 0)
                {
                    if (ret == LegacySdkError.ErNoData)
                    {
                        measData = TestMeasData.DataNone;
                    }
                    else
                    {
                        // The counter is 1 or 2 here, so this reads index 1 and then index 0.
                        measData = TestMeasData.DataUvAdj[this._dataNumForUvAdjust - 1];
                    }
                    if (inDataType == _CMMISDK_DataType.DATATYPE_SCE)
                    {
                        this._dataNumForUvAdjust--;
                    }
                }
                else if (ret == LegacySdkError.ErNoData)
                {
                    measData = TestMeasData.DataNone;
                }
                else
                {
                    measData = TestMeasData.Data[MeasDataCountPlus((int)inDataType)];
                }
            }

            // Trimming runs only when the instrument reports fewer than 39 spectral points and a
            // non-zero pitch, so a zero pitch never reaches the divisions below. The canned
            // strings cover 360 to 740 nm, and separators are counted off each end to cut them
            // down to the instrument's start and end wavelengths.
            if (instrumentInfo.SpectrumDataCount < 39 && instrumentInfo.WaveLengthPitch != 0)
            {
                /** Processing in the case of 40 or less measurement data needs **/
                /** The end data count needs to reflect to StartWaveLength and EndWaveLength setting data count  **/
                string DataFull = measData;
                // This is the number of leading values to drop. For example, a start of 400 nm
                // with a 10 nm pitch gives (400 - 360) / 10 = 4 values.
                int HeadDataNo = (instrumentInfo.WaveLengthStart - 360) / instrumentInfo.WaveLengthPitch;
                // This is the number of trailing values to drop. For example, an end of 700 nm
                // with a 10 nm pitch gives (740 - 700) / 10 = 4 values.
                int FootDataNo = (740 - instrumentInfo.WaveLengthEnd) / instrumentInfo.WaveLengthPitch;
                // Starting at -1 makes the first search begin at index 0, and the Substring below
                // starts at HeadDropPointPos + 1. With no head drop, position 0 is then kept.
                int HeadDropPointPos = -1;
                // Starting at Length makes the first backward search begin at the last character.
                // With no foot drop, the Substring below runs to the end of the string.
                int FootDropPointPos = measData.Length;

                for( int i = 1; i <= HeadDataNo; i++)
                {
                    // Each pass moves to the next separator after the previous one. After
                    // HeadDataNo passes, the position is the separator that ends the last dropped
                    // value.
                    HeadDropPointPos = DataFull.IndexOf(TestMeasData.StepResponceDataSeparator, (HeadDropPointPos + 1));
                }

                for (int i = 1; i <= FootDataNo; i++)
                {
                    // Each pass moves to the previous separator before the last one found. After
                    // FootDataNo passes, the position is the separator that begins the first
                    // dropped value.
                    FootDropPointPos = DataFull.LastIndexOf(TestMeasData.StepResponceDataSeparator, (FootDropPointPos - 1));
                }

                // This takes the text between the two separators found above and leaves out both
                // separators. For example, with 4 values dropped at each end of 39, 31 values
                // remain.
                measData = DataFull.Substring(HeadDropPointPos + 1, FootDropPointPos - HeadDropPointPos - 1);
            }

            return ret;
        }

        /// <summary>
        /// This returns the index into the canned data table. It offsets the rotating measurement
        /// counter by the data type and wraps at 50. For example, a counter of 48 and type 5 gives
        /// 53 - 50 = 3. Only one wrap is applied, so the counter plus the type must stay below 100
        /// to keep the result under 50.
        /// </summary>
        private int MeasDataCountPlus(int dataType)
        {
            /** Calculates the index. **/
            int calcNum = this._dataNum + dataType;
            if (calcNum >= 50)
            {
                calcNum -= 50;
            }
            return calcNum;
        }


        /// <summary>
        /// Gets Zero Calibration Date
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="outDate">Date/Time data of zero calibration.</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError GetZeroCalibrationDate(Dictionary<string, string> param, out DateTime outDate)
        {
            /**  Gets the calibration data date for the current measurement conditions. **/ 
            LegacySdkError ret = LegacySdkError.Success;
            string keyCondition = "_" + this._measArea.ToString() + "_" + this._measType.ToString();
            // This indexer throws KeyNotFoundException when the flag key is absent. Missing date
            // parts default to 0, and 0 for year, month or day makes the DateTime constructor
            // throw.
            if (param[TestMeasData.KeyDeviceIsZeroCalibrationComplete + keyCondition] == TestMeasData.ValueDone)
            {
                int year = 0;
                int mon = 0;
                int day = 0;
                int hor = 0;
                int min = 0;
                int sec = 0;

                /** Sets the calibration data year, month, day, time, minute, seconds from the param to the relevant argument. **/
                if (param.ContainsKey(TestMeasData.KeyDeviceZeroCalibrationYear + keyCondition))
                {
                    year = int.Parse(param[TestMeasData.KeyDeviceZeroCalibrationYear + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceZeroCalibrationMonth + keyCondition))
                {
                    mon = int.Parse(param[TestMeasData.KeyDeviceZeroCalibrationMonth + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceZeroCalibrationDay + keyCondition))
                {
                    day = int.Parse(param[TestMeasData.KeyDeviceZeroCalibrationDay + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceZeroCalibrationHour + keyCondition))
                {
                    hor = int.Parse(param[TestMeasData.KeyDeviceZeroCalibrationHour + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceZeroCalibrationMinute + keyCondition))
                {
                    min = int.Parse(param[TestMeasData.KeyDeviceZeroCalibrationMinute + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceZeroCalibrationSecond + keyCondition))
                {
                    sec = int.Parse(param[TestMeasData.KeyDeviceZeroCalibrationSecond + keyCondition]);
                }

                /** Sets the calibration data from the above to the output argument outDate. **/
                outDate = new DateTime(year, mon, day, hor, min, sec);
            }
            else
            {
                // When calibration is not done, DateTime.MinValue is returned together with the
                // error code.
                outDate = new DateTime();
                ret = LegacySdkError.ErCalibrationZeroRequired;
            }

            return ret;
        }

        /// <summary>
        /// Gets White Calibration Date
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="outDate">Date/Time white calibration.</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError GetWhiteCalibrationDate(Dictionary<string, string> param, out DateTime outDate)
        {
            /** Gets the calibration data date for the current measurement conditions. **/
            LegacySdkError ret = LegacySdkError.Success;
            string keyCondition = "_" + this._measArea.ToString() + "_" + this._measType.ToString();
            // The same rule applies as for zero: the flag key must exist, and the year, month and
            // day must all be present for the constructor to succeed.
            if (param[TestMeasData.KeyDeviceIsWhiteCalibrationComplete + keyCondition] == TestMeasData.ValueDone)
            {
                int year = 0;
                int mon = 0;
                int day = 0;
                int hor = 0;
                int min = 0;
                int sec = 0;

                /** Sets the calibration data year, month, day, time, minute, seconds from the param to the relevant argument. **/
                if (param.ContainsKey(TestMeasData.KeyDeviceWhiteCalibrationYear + keyCondition))
                {
                    year = int.Parse(param[TestMeasData.KeyDeviceWhiteCalibrationYear + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceWhiteCalibrationMonth + keyCondition))
                {
                    mon = int.Parse(param[TestMeasData.KeyDeviceWhiteCalibrationMonth + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceWhiteCalibrationDay + keyCondition))
                {
                    day = int.Parse(param[TestMeasData.KeyDeviceWhiteCalibrationDay + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceWhiteCalibrationHour + keyCondition))
                {
                    hor = int.Parse(param[TestMeasData.KeyDeviceWhiteCalibrationHour + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceWhiteCalibrationMinute + keyCondition))
                {
                    min = int.Parse(param[TestMeasData.KeyDeviceWhiteCalibrationMinute + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceWhiteCalibrationSecond + keyCondition))
                {
                    sec = int.Parse(param[TestMeasData.KeyDeviceWhiteCalibrationSecond + keyCondition]);
                }

                /** Sets the calibration data from the above to the output argument outDate. **/
                outDate = new DateTime(year, mon, day, hor, min, sec);
            }
            else
            {
                outDate = new DateTime();
                ret = LegacySdkError.ErCalibrationWhiteRequired;
            }

            return ret;
        }

        /// <summary>
        /// Gets User Calibration Date
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <param name="outDate">Date/Time user calibration.</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        public LegacySdkError GetUserCalibrationDate(Dictionary<string, string> param, out DateTime outDate)
        {
            /** Gets the calibration data date for the current measurement conditions. **/
            LegacySdkError ret = LegacySdkError.Success;
            string keyCondition = "_" + this._measArea.ToString() + "_" + this._measType.ToString();
            // The same rule applies as for zero: the flag key must exist, and the year, month and
            // day must all be present for the constructor to succeed.
            if (param[TestMeasData.KeyDeviceIsUserCalibrationComplete + keyCondition] == TestMeasData.ValueDone)
            {
                int year = 0;
                int mon = 0;
                int day = 0;
                int hor = 0;
                int min = 0;
                int sec = 0;

                /** Sets the calibration data year, month, day, time, minute, seconds from the param to the relevant argument. **/
                if (param.ContainsKey(TestMeasData.KeyDeviceUserCalibrationYear + keyCondition))
                {
                    year = int.Parse(param[TestMeasData.KeyDeviceUserCalibrationYear + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceUserCalibrationMonth + keyCondition))
                {
                    mon = int.Parse(param[TestMeasData.KeyDeviceUserCalibrationMonth + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceUserCalibrationDay + keyCondition))
                {
                    day = int.Parse(param[TestMeasData.KeyDeviceUserCalibrationDay + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceUserCalibrationHour + keyCondition))
                {
                    hor = int.Parse(param[TestMeasData.KeyDeviceUserCalibrationHour + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceUserCalibrationMinute + keyCondition))
                {
                    min = int.Parse(param[TestMeasData.KeyDeviceUserCalibrationMinute + keyCondition]);
                }
                if (param.ContainsKey(TestMeasData.KeyDeviceUserCalibrationSecond + keyCondition))
                {
                    sec = int.Parse(param[TestMeasData.KeyDeviceUserCalibrationSecond + keyCondition]);
                }

                /** Sets the calibration data from the above to the output argument outDate. **/
                outDate = new DateTime(year, mon, day, hor, min, sec);
            }
            else
            {
                outDate = new DateTime();
                ret = LegacySdkError.ErCalibrationUserRequired;
            }

            return ret;
        }

        /// <summary>
        /// Performs Zero Calibration
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        private LegacySdkError PerformZeroCalibration(Dictionary<string, string> param)
        {
            // The result is always 0, which is cast to LegacySdkError.
            int nResult = 0;
            string keyCondition = "_" + this._measArea.ToString() + "_" + this._measType.ToString();
            // Zero calibration marks itself done with the current time and resets white and user
            // calibration for this area and type. Those steps must then be repeated before data
            // can be read.
            param[TestMeasData.KeyDeviceIsZeroCalibrationComplete + keyCondition] = TestMeasData.ValueDone;
            this.GetDateTimeNow(param, TestMeasData.KeyDeviceZeroCalibrationDate, keyCondition);

            /** Initializes the white and user calibration flags for the current measurement conditions to undone.**/
            param[TestMeasData.KeyDeviceIsWhiteCalibrationComplete + keyCondition] = TestMeasData.ValueUndone;
            param[TestMeasData.KeyDeviceIsUserCalibrationComplete + keyCondition] = TestMeasData.ValueUndone;
            /** Performs measurement complete flag initialization. **/
            this._isMeasured = false;
            return (LegacySdkError)nResult;
        }

        /// <summary>
        /// Performs White Calibration
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        private LegacySdkError PerformWhiteCalibration(Dictionary<string, string> param)
        {
            LegacySdkError nResult = LegacySdkError.Success;

            /** Returns an error if zero calibration for the current measurement condition is not done. **/
            string keyCondition = "_" + this._measArea.ToString() + "_" + this._measType.ToString();
            // This indexer throws if Initialize never created the zero key for the current area
            // and type, for example after SetMeasurementArea selects an area outside the supported
            // list.
            if (param[TestMeasData.KeyDeviceIsZeroCalibrationComplete + keyCondition] == TestMeasData.ValueUndone)
            {
                return LegacySdkError.ErCalibrationZeroRequired;
            }

            // Only the current area and type are marked white-calibrated. Other conditions keep
            // their own state.
            param[TestMeasData.KeyDeviceIsWhiteCalibrationComplete + keyCondition] = TestMeasData.ValueDone;
            this.GetDateTimeNow(param, TestMeasData.KeyDeviceWhiteCalibrationDate, keyCondition);

            /** Initializes the measurement completion flag for the current measurement conditions to undone. **/
            this._isMeasured = false;

            return nResult;
        }

        /// <summary>
        /// Performs User Calibration
        /// </summary>
        /// <param name="param">Device Parameters string-string dictionary object</param>
        /// <returns>LegacySdkError Success is successful, other errors.</returns>
        private LegacySdkError PerformUserCalibration(Dictionary<string, string> param)
        {
            LegacySdkError nResult = LegacySdkError.Success;

            if(this.capability.IsUser)
            {
                /** Returns an error if zero calibration for the current measurement condition is not done. **/
                string keyCondition = "_" + this._measArea.ToString() + "_" + this._measType.ToString();
                // The zero key is read directly, with the same requirement that Initialize created
                // it for this area and type.
                if (param[TestMeasData.KeyDeviceIsZeroCalibrationComplete + keyCondition] == TestMeasData.ValueUndone)
                {
                    return LegacySdkError.ErCalibrationZeroRequired;
                }

                param[TestMeasData.KeyDeviceIsUserCalibrationComplete + keyCondition] = TestMeasData.ValueDone;
                this.GetDateTimeNow(param, TestMeasData.KeyDeviceUserCalibrationDate, keyCondition);

                /** Initializes the measurement  completion flag for the current measurement conditions to undone. **/
                this._isMeasured = false;
            }

            return nResult;
        }

        /// <summary>
        /// Each date part is stored as a key of the form status key + part key + condition suffix.
        /// The getters look it up by the same composed key. Local time is used, with whole seconds
        /// only.
        /// </summary>
        private void GetDateTimeNow(Dictionary<string, string> param, string statusKey, string strKey)
        {
            DateTime now = DateTime.Now;
            param[statusKey + TestMeasData.KeyYear + strKey] = now.Year.ToString();
            param[statusKey + TestMeasData.KeyMonth + strKey] = now.Month.ToString();
            param[statusKey + TestMeasData.KeyDay + strKey] = now.Day.ToString();
            param[statusKey + TestMeasData.KeyHour + strKey] = now.Hour.ToString();
            param[statusKey + TestMeasData.KeyMinute + strKey] = now.Minute.ToString();
            param[statusKey + TestMeasData.KeySecond + strKey] = now.Second.ToString();
        }
    }
}
