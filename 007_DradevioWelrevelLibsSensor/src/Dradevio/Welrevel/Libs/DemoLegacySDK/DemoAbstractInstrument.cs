/*
 * Simulates an instrument whose details come from subclasses. The constructor builds placeholder
 * settings and tables; Connect passes each one by ref to an abstract Init hook, then lets
 * InitTestMeasurement prepare the TestMeasurement. After that, calibration and measurement calls
 * forward to that TestMeasurement with a shared string dictionary. Set and Get calls check the
 * value against the setting's capability before storing it. Every public method turns its
 * LegacySdkError into a string through the return-code table, so before Connect any error reads as
 * "Code_Exception".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Libs.DemoLegacySDK
{
    public abstract class DemoAbstractInstrument
    {
        /// <summary>
        /// Connect calls these hooks in declaration order from InitInstInfo to InitDataTypeTable,
        /// then InitTestMeasurement last. Each gets its field by ref, so a subclass may fill the
        /// existing object or assign a new one.
        /// </summary>
        protected abstract void InitInstInfo(ref InstrumentInfo inInstrumentInfo, ref int whiteCalPlateId);
        protected abstract void InitMeasArea(ref MeasArea area);
        protected abstract void InitMeasType(ref MeasType type);
        /// <summary>
        /// The table maps the caller's specular-component number to the SDK enum;
        /// SetSpecularComponent and GetSpecularComponent use it in opposite directions.
        /// </summary>
        protected abstract void InitMeasScie(ref MeasScie scie, ref Dictionary<int, _CMMISDK_SpecularComponent> convertMeasScieTable);
        protected abstract void InitMeasUV(ref MeasUv uv, ref MeasUvCut uvCut, ref MeasUvLightIntensity uvLightIntensity);
        protected abstract void InitMeasMethod(ref MeasMethod method);
        protected abstract void InitMaskDetection(ref MaskDetection maskDetection);
        protected abstract void InitErrorTable(ref Dictionary<LegacySdkError, string> convertReturnCodeTable);
        protected abstract void InitCalStatusTable(ref Dictionary<_CMMISDK_CalStatus, int> convertCalibrationStatusTable);
        protected abstract void InitDataTypeTable(ref Dictionary<Tuple<int, int>, _CMMISDK_DataType> convertDataTypeTable);
        /// <summary>
        /// Receives the settings already prepared by the earlier hooks; its result is what Connect
        /// returns after string conversion.
        /// </summary>
        protected abstract LegacySdkError InitTestMeasurement(Dictionary<string, string> inParam, TestMeasurement inTest, MeasArea inMeasArea, MeasType inMeasType, MeasScie inMeasScie);
        /// <summary>
        /// Passed into InitTestMeasurement and every TestMeasurement call; this class never reads
        /// or writes entries itself.
        /// </summary>
        private Dictionary<string, string> _serializeTable;
        private TestMeasurement _testMeas;

        // 設定項目
        private InstrumentInfo _instrumentInfo;
        private MeasArea _measArea;
        private MeasType _measType;
        /// <summary>
        /// No Init hook receives _measMode, so its capability stays as the MeasMode constructor
        /// leaves it.
        /// </summary>
        private MeasMode _measMode;
        private MeasScie _measScie;
        private MeasUv _measUv;
        private MeasUvCut _measUvCut;
        private MeasUvLightIntensity _measUvLightIntensity;
        private MeasMethod _measMethod;
        private MaskDetection _maskDetection;

        // Static Setting
        private int _whiteCalPlateId;

        // Result変換テーブル
        private Dictionary<LegacySdkError, string> _convertReturnCodeTable;

        // 変換テーブル
        private Dictionary<_CMMISDK_CalStatus, int> _convertCalibrationStatusTable;
        private Dictionary<Tuple<int, int>, _CMMISDK_DataType> _convertDataTypeTable;
        // <!Comment>Set Specular Component`s Flag into SDK
        private Dictionary<int, _CMMISDK_SpecularComponent> _convertMeasScieTable;

        /// <summary>
        /// Every field gets a usable object here, so methods called before Connect do not meet
        /// nulls. They only see these defaults.
        /// </summary>
        protected DemoAbstractInstrument()
        {
            _serializeTable = new Dictionary<string, string>();

            _testMeas = new TestMeasurement();
            // Placeholder info: wavelengths 400 to 700 at pitch 10 give SpectrumDataCount
            // (700-400)/10+1 = 31.
            _instrumentInfo = new InstrumentInfo("Dummy", 99999999, 1, 0, 9999, 400, 700, 10);
            _measArea = new MeasArea();
            _measType = new MeasType();
            _measScie = new MeasScie();
            _convertMeasScieTable = new Dictionary<int, _CMMISDK_SpecularComponent>();
            _measMode = new MeasMode();
            _measUv = new MeasUv();
            _measUvCut = new MeasUvCut();
            _measUvLightIntensity = new MeasUvLightIntensity();
            _measMethod = new MeasMethod();
            _maskDetection = new MaskDetection();

            // Only Success is mapped until InitErrorTable runs. Any other error, such as
            // ErInvalidParameter, then converts to "Code_Exception".
            _convertReturnCodeTable = new Dictionary<LegacySdkError, string>
            {
                {LegacySdkError.Success, "Code_OK"}
            };

            // Default conversion from the SDK calibration status to the int handed out by
            // GetCalibrationStatus. For example, StatusWhite gives 2 and StatusGloss gives 5.
            _convertCalibrationStatusTable = new Dictionary<_CMMISDK_CalStatus, int>
            {
                {_CMMISDK_CalStatus.StatusZero, 0},
                {_CMMISDK_CalStatus.StatusWhite, 2},
                {_CMMISDK_CalStatus.StatusGloss, 5},
                {_CMMISDK_CalStatus.StatusUser, 3},
                {_CMMISDK_CalStatus.StatusMeasure, 4}
            };
            _convertDataTypeTable = new Dictionary<Tuple<int, int>, _CMMISDK_DataType>();

        }

        /// <summary>
        /// Codes missing from the table become "Code_Exception" instead of throwing, so a subclass
        /// table only needs the codes it wants named.
        /// </summary>
        protected string ConvertReturnCode(LegacySdkError inRet)
        {
            string converted;
            return _convertReturnCodeTable.TryGetValue(inRet, out converted) ? converted : "Code_Exception";
        }

        /// <summary>
        /// Order matters: the settings hooks run before InitTestMeasurement, which receives
        /// _measArea, _measType and _measScie. Calling Connect again reruns every hook on the
        /// current objects.
        /// </summary>
        public string Connect()
        {
            // 機器情報初期化
            InitInstInfo(ref _instrumentInfo, ref _whiteCalPlateId);
            // 機能設定初期化
            InitMeasArea(ref _measArea);
            InitMeasType(ref _measType);
            InitMeasScie(ref _measScie, ref _convertMeasScieTable);
            InitMeasUV(ref _measUv, ref _measUvCut, ref _measUvLightIntensity);
            InitMeasMethod(ref _measMethod);
            InitMaskDetection(ref _maskDetection);

            // テーブル初期化
            InitErrorTable(ref _convertReturnCodeTable);
            InitCalStatusTable(ref _convertCalibrationStatusTable);
            InitDataTypeTable(ref _convertDataTypeTable);
            
            // 測定初期化
            LegacySdkError ret = InitTestMeasurement(_serializeTable, _testMeas, _measArea, _measType, _measScie);

            return ConvertReturnCode(ret);
        }

        public string GetInstrumentInfo(out InstrumentInfo instInfo)
        {
            // Hands out the stored reference; InstrumentInfo has only readonly fields, so callers
            // cannot alter it through this reference.
            instInfo = _instrumentInfo;
            return ConvertReturnCode(LegacySdkError.Success);
        }

        public string GetCalibrationStatus(out int calStatus)
        {
            // A failing SDK call returns its own converted code with calStatus 0. A status missing
            // from the table leaves calStatus at 0 (TryGetValue's default) and reports
            // ErCannotCommand.
            calStatus = 0;
            _CMMISDK_CalStatus ret;
            var sdkReturn = _testMeas.GetCalibrationStatus(_serializeTable, out ret);
            return sdkReturn != LegacySdkError.Success ? ConvertReturnCode(sdkReturn) : 
                    _convertCalibrationStatusTable.TryGetValue(ret, out calStatus) ? ConvertReturnCode(sdkReturn) : ConvertReturnCode(LegacySdkError.ErCannotCommand);
        }

        public string PerformZeroCalibration()
        {
            // Zero, white and user calibration differ only in the CalibrationType passed along
            // with the shared dictionary.
            var ret = _testMeas.PerformCalibration(_serializeTable, CalibrationType.Zero);
            return ConvertReturnCode(ret);
        }

        public string PerformWhiteCalibration()
        {
            var ret = _testMeas.PerformCalibration(_serializeTable, CalibrationType.White);
            return ConvertReturnCode(ret);
        }

        public string PerformUserCalibration()
        {
            var ret = _testMeas.PerformCalibration(_serializeTable, CalibrationType.User);
            return ConvertReturnCode(ret);
        }

        public string PerformMeasurement()
        {
            // PerformMeasurement and PollingMeasurement both return only a code; data is fetched
            // afterwards through GetMeasurementData.
            var ret = _testMeas.PerformMeasurement(_serializeTable);
            return ConvertReturnCode(ret);
        }

        public string PollingMeasurement()
        {
            var ret = _testMeas.PollingMeasurement(_serializeTable);
            return ConvertReturnCode(ret);
        }

        /// <summary>
        /// Measurement data convert.
        /// </summary>
        private List<double> ConvertMeasData(string inMeasData)
        {
            var convertMeasDataRetList = new List<double>();

            // Values are separated by '@'. A token that double.TryParse (current culture) rejects
            // repeats the previous value, or 1 if nothing was added yet. "1.5@x@2" gives [1.5,
            // 1.5, 2], "abc@3" gives [1, 3], and an empty string gives [1].
            foreach (var token in inMeasData.Split(new[] { '@' }).ToList())
            {
                double tmp;
                if(!double.TryParse(token, out tmp))
                {
                    tmp = convertMeasDataRetList.DefaultIfEmpty(1).LastOrDefault();
                }

                convertMeasDataRetList.Add(tmp);
            }

            return convertMeasDataRetList;
        }

        public string GetMeasurementData(int inDataType, out List<double> outMeasData)
        {
            // Uses -1 as the UV part of the lookup key, so the data-type table needs an entry with
            // -1 for this overload to succeed.
            return GetMeasurementData(inDataType, -1, out outMeasData);
        }

        public string GetMeasurementData(int inDataType, int inUv, out List<double> outMeasData)
        {
            _CMMISDK_DataType dataType;
            // Tuple.Create compares by value, so a new (type, uv) pair matches an equal key in the
            // table. The table is empty until InitDataTypeTable fills it, so before then every
            // type returns ErInvalidParameter with an empty list.
            if (!_convertDataTypeTable.TryGetValue(Tuple.Create(inDataType, inUv), out dataType))
            {
                outMeasData = new List<double>();
                return ConvertReturnCode(LegacySdkError.ErInvalidParameter);
            }
            string measData;
            var ret = _testMeas.GetMeasurementData(_serializeTable, dataType, out measData, _instrumentInfo);
            // The raw string is converted even when ret is not Success, so outMeasData always
            // holds whatever the parse produced.
            outMeasData = ConvertMeasData(measData);
            return ConvertReturnCode(ret);
        }

        public string GetZeroCalibrationDate(out DateTime outDateTime)
        {
            // The date comes straight from the TestMeasurement; this class adds only the code
            // conversion.
            var ret = _testMeas.GetZeroCalibrationDate(_serializeTable, out outDateTime);
            return ConvertReturnCode(ret);
        }

        public string GetWhiteCalibrationDate(out DateTime outDateTime)
        {
            var ret = _testMeas.GetWhiteCalibrationDate(_serializeTable, out outDateTime);
            return ConvertReturnCode(ret);
        }

        public string GetWhiteCalibrationPlateId(out int calId)
        {
            // Returns the id stored by InitInstInfo with no capability check, so it always reports
            // Success.
            calId = _whiteCalPlateId;
            var ret = LegacySdkError.Success;
            return ConvertReturnCode(ret);
        }

        // 取得/設定

        public string SetMeasurementArea(int inArea)
        {
            // The value is checked and stored locally first. The TestMeasurement is told only on
            // Success, so a rejected area leaves both sides unchanged.
            var ret = SetData(inArea, _measArea);
            if (ret == LegacySdkError.Success)
                _testMeas.SetMeasurementArea(_serializeTable, inArea);
            return ConvertReturnCode(ret);
        }

        public string GetMeasurementArea(out int outArea)
        {
            var ret = GetData(out outArea, _measArea);
            return ConvertReturnCode(ret);
        }

        /// <summary>
        /// Same check-then-forward order as SetMeasurementArea, applied to the measurement type.
        /// </summary>
        public string SetMeasurementType(int inType)
        {
            var ret = SetData(inType, _measType);
            if (ret == LegacySdkError.Success)
                _testMeas.SetMeasurementType(_serializeTable, inType);
            return ConvertReturnCode(ret);
        }

        public string GetMeasurementType(out int outType)
        {
            var ret = GetData(out outType, _measType);
            return ConvertReturnCode(ret);
        }

        public string SetMeasurementMode(int inMode)
        {
            // Unlike area and type, the mode is stored only here and never forwarded to the
            // TestMeasurement.
            var ret = SetData(inMode, _measMode);
            return ConvertReturnCode(ret);
        }

        public string GetMeasurementMode(out int outMode)
        {
            var ret = GetData(out outMode, _measMode);
            return ConvertReturnCode(ret);
        }

        public string SetSpecularComponent(int inScie)
        {
            // 入力値を変換
            _CMMISDK_SpecularComponent convertedScie;
            // An input with no table entry is rejected before any capability check, so it reports
            // ErInvalidParameter even if the setting is unavailable.
            if (!_convertMeasScieTable.TryGetValue(inScie, out convertedScie))
                return ConvertReturnCode(LegacySdkError.ErInvalidParameter);
            
            // The enum's int value is stored and checked against _measScie's capability, not the
            // caller's number; the enum itself is what the TestMeasurement receives.
            var ret = SetData((int)convertedScie, _measScie);
            if (ret == LegacySdkError.Success)
                _testMeas.SetMeasurementScie(_serializeTable, convertedScie);
            return ConvertReturnCode(ret);
        }

        public string GetSpecularComponent(out int outScie)
        {
            int getScie;
            var ret = GetData(out getScie, _measScie);
            // Reverse lookup. If several caller numbers map to the same enum, the first key the
            // dictionary enumerates is returned. If the stored value has no entry, or the
            // capability is unavailable, the result is 0 with ErCannotCommand.
            if (ret == LegacySdkError.Success && _convertMeasScieTable.ContainsValue((_CMMISDK_SpecularComponent)getScie))
                outScie = _convertMeasScieTable.FirstOrDefault(i => (int)i.Value == getScie).Key;
            else
            {
                outScie = 0;
                ret = LegacySdkError.ErCannotCommand;
            }

            return ConvertReturnCode(ret);
        }

        public string SetUv(int inUv)
        {
            // UV, UV cut, UV light intensity, method and mask detection are stored only locally;
            // none is forwarded to the TestMeasurement.
            var ret = SetData(inUv, _measUv);
            return ConvertReturnCode(ret);
        }

        public string GetUv(out int outUv)
        {
            var ret = GetData(out outUv, _measUv);
            return ConvertReturnCode(ret);
        }

        public string SetUvCut(int inUvCut)
        {
            var ret = SetData(inUvCut, _measUvCut);
            return ConvertReturnCode(ret);
        }

        public string GetUvCut(out int outUvCut)
        {
            var ret = GetData(out outUvCut, _measUvCut);
            return ConvertReturnCode(ret);
        }

        public string SetUvLightIntensity(double inUvLightIntensity)
        {
            // The double argument selects the double SetData overload, which checks a range
            // instead of a list.
            var ret = SetData(inUvLightIntensity, _measUvLightIntensity);
            return ConvertReturnCode(ret);
        }

        public string GetUvLightIntensity(out double outUvLightIntensity)
        {
            var ret = GetData(out outUvLightIntensity, _measUvLightIntensity);
            return ConvertReturnCode(ret);
        }

        public string SetMeasMethod(int measMethod)
        {
            var ret = SetData(measMethod, _measMethod);
            return ConvertReturnCode(ret);
        }

        public string GetMeasMethod(out int measMethod)
        {
            var ret = GetData(out measMethod, _measMethod);
            return ConvertReturnCode(ret);
        }

        public string SetMaskDetection(int maskDetection)
        {
            var ret = SetData(maskDetection, _maskDetection);
            return ConvertReturnCode(ret);
        }

        public string GetMaskDetection(out int maskDetection)
        {
            var ret = GetData(out maskDetection, _maskDetection);
            return ConvertReturnCode(ret);
        }

        /// <summary>
        /// The overload is chosen at compile time by which capability interface the setting
        /// implements. This one accepts only values present in the capability's list.
        /// </summary>
        private LegacySdkError SetData(int setData, ICapabilityListSetting capSetting)
        {
            // Starts as ErCannotCommand, so an unavailable capability skips validation and leaves
            // Data unchanged.
            var ret = LegacySdkError.ErCannotCommand;
            if (capSetting.Capability.IsAvailable)
            {
                if (capSetting.Capability.ValidateProperty(setData))
                {
                    capSetting.Data = setData;
                    ret = LegacySdkError.Success;
                }
                else
                {
                    ret = LegacySdkError.ErInvalidParameter;
                }
            }
            return ret;
        }

        /// <summary>
        /// When unavailable, outData is 0 and the stored Data is not exposed.
        /// </summary>
        private LegacySdkError GetData(out int outData, ICapabilityListSetting capSetting)
        {
            if (capSetting.Capability.IsAvailable)
            {
                outData = capSetting.Data;
                return LegacySdkError.Success;
            }
            outData = 0;
            return LegacySdkError.ErCannotCommand;
        }

        private LegacySdkError SetData(double setData, ICapabilityDoubleSetting capSetting)
        {
            var ret = LegacySdkError.ErCannotCommand;
            if (capSetting.Capability.IsAvailable)
            {
                // The range is inclusive at both ends: with a range of 0 to 100, 100 is accepted
                // and 100.5 is rejected.
                if (capSetting.Capability.ValidateRange(setData))
                {
                    capSetting.Data = setData;
                    ret = LegacySdkError.Success;
                }
                else
                {
                    ret = LegacySdkError.ErInvalidParameter;
                }
            }
            return ret;
        }

        private LegacySdkError GetData(out double outData, ICapabilityDoubleSetting capSetting)
        {
            if (capSetting.Capability.IsAvailable)
            {
                outData = capSetting.Data;
                return LegacySdkError.Success;
            }
            outData = 0;
            return LegacySdkError.ErCannotCommand;
        }

        private LegacySdkError SetData(int setData, ICapabilityIntSetting capSetting)
        {
            var ret = LegacySdkError.ErCannotCommand;
            if (capSetting.Capability.IsAvailable)
            {
                // Inclusive integer range check, with the same outcomes as the double version:
                // unavailable gives ErCannotCommand, out of range gives ErInvalidParameter.
                if (capSetting.Capability.ValidateRange(setData))
                {
                    capSetting.Data = setData;
                    ret = LegacySdkError.Success;
                }
                else
                {
                    ret = LegacySdkError.ErInvalidParameter;
                }
            }
            return ret;
        }

        private LegacySdkError GetData(out int outData, ICapabilityIntSetting capSetting)
        {
            if (capSetting.Capability.IsAvailable)
            {
                outData = capSetting.Data;
                return LegacySdkError.Success;
            }
            outData = 0;
            return LegacySdkError.ErCannotCommand;
        }

    }

    /// <summary>
    /// 機器情報クラス
    /// </summary>
    public class InstrumentInfo
    {
        private readonly string _variation;
        private readonly int _serial;
        private readonly int _firmVersionMajor;
        private readonly int _firmVersionMinor;
        private readonly int _firmVersionFree;
        private readonly int _waveLengthStart;
        private readonly int _waveLengthEnd;
        private readonly int _waveLengthPitch;
        private readonly int _spectrumDataCount;

        public InstrumentInfo(string variation_, int serial_, int firmVersionMajor_, int firmVersionMinor_, int firmVersionFree_, int waveLengthStart_, int waveLengthEnd_, int waveLengthPitch_)
        {
            _variation = variation_;
            _serial = serial_;
            _firmVersionMajor = firmVersionMajor_;
            _firmVersionMinor = firmVersionMinor_;
            _firmVersionFree = firmVersionFree_;
            _waveLengthStart = waveLengthStart_;
            _waveLengthEnd = waveLengthEnd_;
            _waveLengthPitch = waveLengthPitch_;
            // Integer division truncates: 400 to 705 at pitch 10 gives 305/10+1 = 31. A pitch of 0
            // throws DivideByZeroException here.
            _spectrumDataCount = ((_waveLengthEnd - _waveLengthStart) / _waveLengthPitch) + 1;
        }

        public string Variation
        {
            get { return _variation; }
        }

        public int Serial
        {
            get { return _serial; }
        }

        public int FirmVersionMajor
        {
            get { return _firmVersionMajor; }
        }

        public int FirmVersionMinor
        {
            get { return _firmVersionMinor; }
        }

        public int FirmVersionFree
        {
            get { return _firmVersionFree; }
        }

        public int WaveLengthStart
        {
            get { return _waveLengthStart; }
        }

        public int WaveLengthEnd
        {
            get { return _waveLengthEnd; }
        }

        public int WaveLengthPitch
        {
            get { return _waveLengthPitch; }
        }

        public int SpectrumDataCount
        {
            get { return _spectrumDataCount; }
        }
    }

    /// <summary>
    /// MaskDetection.
    /// </summary>
    public class MaskDetection : ICapabilityListSetting
    {
        int _data;

        /// <summary>
        /// Starts with Data 0 and an empty, unavailable list. Until a hook calls SetProperty,
        /// SetMaskDetection and GetMaskDetection report ErCannotCommand.
        /// </summary>
        public MaskDetection()
        {
            Data = 0;
            Capability = new CapabilityList();
        }

        public int Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }

        }

        /// <summary>
        /// Get-only, so the CapabilityList object cannot be swapped. Its contents change only
        /// through SetProperty and ClearProperty.
        /// </summary>
        public CapabilityList Capability { get; }
    }


    /// <summary>
    /// 測定可能状態
    /// </summary>
    public class CapabilityList
    {
        /// <summary>
        /// Kept in step with _property: only SetProperty makes it true, and ClearProperty makes it
        /// false.
        /// </summary>
        private bool _available;
        private List<int> _property;

        public CapabilityList()
        {
            ClearProperty();
        }

        public bool IsAvailable { get { return _available; } }


        public void ClearProperty()
        {
            _available = false;
            _property = new List<int>();
        }

        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so later changes to that list
        /// change what ValidateProperty accepts. Passing an empty list makes the capability
        /// available but rejects every value.
        /// </summary>
        public void SetProperty(List<int> prop)
        {
            _property = prop;
            _available = true;
        }

        /// <summary>
        /// Returns the internal list itself, so edits by the caller affect validation.
        /// </summary>
        public List<int> GetProperty()
        {
            return _property;
        }

        /// <summary>
        /// 有効なパラメータか確認
        /// </summary>
        public bool ValidateProperty(int inData)
        {
            // Exact membership test: duplicates in the list change nothing, and any value not
            // listed is rejected.
            return _property.Contains(inData);
        }
    }

    

    public class CapabilityRangeInt
    {
        private bool _available;
        private int _min;
        private int _max;

        /// <summary>
        /// A cleared range is 0 to 0 and unavailable. SetRange must run before callers that check
        /// IsAvailable accept anything.
        /// </summary>
        public CapabilityRangeInt()
        {
            ClearRange();
        }

        public bool IsAvailable { get { return _available; } }

        public void ClearRange()
        {
            _available = false;
            _min = 0;
            _max = 0;
        }

        /// <summary>
        /// The bounds are not ordered or checked; if inMin is greater than inMax, ValidateRange
        /// rejects every value.
        /// </summary>
        public void SetRange(int inMin, int inMax)
        {
            _min = inMin;
            _max = inMax;
            _available = true;
        }

        /// <summary>
        /// 有効なパラメータか確認
        /// </summary>
        public bool ValidateRange(int inData)
        {
            return _min <= inData && inData <= _max;
        }
    }

    public class CapabilityRangeDouble
    {
        private bool _available;
        private double _min;
        private double _max;

        public CapabilityRangeDouble()
        {
            ClearRange();
        }

        public bool IsAvailable { get { return _available; } }

        public void ClearRange()
        {
            _available = false;
            _min = 0;
            _max = 0;
        }

        public void SetRange(double inMin, double inMax)
        {
            _min = inMin;
            _max = inMax;
            _available = true;
        }

        /// <summary>
        /// 有効なパラメータか確認
        /// </summary>
        public bool ValidateRange(double inData)
        {
            // Inclusive at both ends; NaN fails both comparisons and is rejected.
            return _min <= inData && inData <= _max;
        }
    }
}
