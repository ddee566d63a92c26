/*
 * Converts a target measurement, its tolerances and the configured observer/illuminant conditions
 * into the CMMISDK structures the SDK takes: a property record, spectral and gloss data, colour
 * values, tolerance entries and parametric coefficients. A caller first configures one builder
 * through the chaining setters, which only store state and return the builder, and then calls the
 * Build methods. Most Build methods are iterators, so they read that state only when enumerated.
 * The two tolerance builders fill the stored tolerance collection from the target when none was
 * set, and later calls such as BuildWarningLevel then see it. The conditions set through
 * ObserverIlluminant decide the index GetObsIll gives each colour condition, and that index labels
 * colour and tolerance records alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder
{
    /// <summary>
    /// CMMI SDKの各情報の組み立てを行うクラス
    /// </summary>
    public class CmmisdkDataBuilder
    {
        /// <summary>
        /// Pairs one CMMISDK data block with its data type. BuildTargetData yields one per target
        /// spectrum, and one per gloss value when gloss output is on.
        /// </summary>
        public class TargetData
        {
            private readonly _CMMISDK_DataType _dataType;
            private readonly CMMISDK_Data _data;

            public TargetData(_CMMISDK_DataType dataType, CMMISDK_Data data)
            {
                this._dataType = dataType;
                this._data = data;
            }

            public _CMMISDK_DataType DataType { get { return _dataType; } }
            public CMMISDK_Data Data { get { return _data; } }
        };

        /// <summary>
        /// Colour record yielded by BuildTargetDataColor. ObsIll is the running number of records
        /// produced for one colour bank, starting at 0. ColorCond carries the observer, illuminant
        /// and colour-space codes that describe the three values in Data.
        /// </summary>
        public class TargetDataColor : TargetData
        {
            private readonly int _obsIll;
            private readonly CMMISDK_ColorCond _colorCond;

            public TargetDataColor(_CMMISDK_DataType dataType, int obsIll, CMMISDK_ColorCond colorCond, CMMISDK_Data data)
                : base(dataType, data)
            {
                this._obsIll = obsIll;
                this._colorCond = colorCond;
            }

            public int ObsIll { get { return _obsIll; } }
            public CMMISDK_ColorCond ColorCond { get { return _colorCond; } }
        };

        /// <summary>
        /// Parametric weights for one delta E family within one tolerance type, as yielded by
        /// BuildTargetParametricCoefficients. Unlike the other record types, its properties can be
        /// set after construction.
        /// </summary>
        public class TargetToleranceParametricCoefficient
        {
            private Dradevio.CMMISDK.API._CMMISDK_ToleranceType toleranceType;
            private _CMMISDK_ParametricId parametricId;
            private CMMISDK_ParametricCoef parametricCoef;

            public TargetToleranceParametricCoefficient(_CMMISDK_ToleranceType toleranceType, _CMMISDK_ParametricId parametricId, CMMISDK_ParametricCoef parametricCoef)
            {
                this.ToleranceType = toleranceType;
                this.ParametricId = parametricId;
                this.ParametricCoef = parametricCoef;
            }

            public _CMMISDK_ToleranceType ToleranceType
            {
                get
                {
                    return toleranceType;
                }

                set
                {
                    toleranceType = value;
                }
            }

            public _CMMISDK_ParametricId ParametricId
            {
                get
                {
                    return parametricId;
                }

                set
                {
                    parametricId = value;
                }
            }

            public CMMISDK_ParametricCoef ParametricCoef
            {
                get
                {
                    return parametricCoef;
                }

                set
                {
                    parametricCoef = value;
                }
            }
        };

        /// <summary>
        /// Tolerance entry yielded by BuildTargetTolerances. ObsIll is usually the index GetObsIll
        /// gives a configured observer/illuminant condition. Items with no observation condition
        /// get two entries, one with ObsIll 0 and one with ObsIll 1. ToleranceData holds the
        /// enables as 0 or 1 and the limits scaled by 100.
        /// </summary>
        public class TargetTolerance
        {
            private readonly _CMMISDK_ToleranceType _toleranceType;
            private readonly _CMMISDK_ToleranceId _toleranceId;
            private readonly CMMISDK_ToleranceData _toleranceData;
            private readonly int _obsIll;

            public TargetTolerance(_CMMISDK_ToleranceType toleranceType, int obsIll, _CMMISDK_ToleranceId toleranceId, CMMISDK_ToleranceData toleranceData)
            {
                this._toleranceType = toleranceType;
                this._obsIll = obsIll;
                this._toleranceId = toleranceId;
                this._toleranceData = toleranceData;
            }

            public _CMMISDK_ToleranceType ToleranceType { get { return _toleranceType; } }
            public _CMMISDK_ToleranceId ToleranceId { get { return _toleranceId; } }
            public CMMISDK_ToleranceData ToleranceData { get { return _toleranceData; } }
            public int ObsIll { get { return _obsIll; } }
        };


        /// <summary>
        /// Lookup used by TryCMMISDKObserver. When an observer is missing here the lookup fails,
        /// and BuildTargetDataColor then leaves the colour condition's obs code unchanged.
        /// </summary>
        private static IList<ValueTuple<ObserverEnum, _CMMISDK_Observer>> _observers = new List<ValueTuple<ObserverEnum, _CMMISDK_Observer>> {
            (ObserverEnum.Deg2,_CMMISDK_Observer.OBS_02),
            (ObserverEnum.Deg10,_CMMISDK_Observer.OBS_10)
        };
        /// <summary>
        /// Lookup used by TryCMMISDKIlluminant, where USER maps to ILL_USER1. An illuminant missing
        /// here yields ILL_NONE and a false result, so the colour condition keeps its previous ill
        /// code.
        /// </summary>
        private static IList<(IlluminantEnum, _CMMISDK_Illuminant)> _illuminants = new List<(IlluminantEnum, _CMMISDK_Illuminant)>
        {
            (IlluminantEnum.A,_CMMISDK_Illuminant.ILL_A),
            (IlluminantEnum.C,_CMMISDK_Illuminant.ILL_C),
            (IlluminantEnum.D50,_CMMISDK_Illuminant.ILL_D50),
            (IlluminantEnum.D65,_CMMISDK_Illuminant.ILL_D65),
            (IlluminantEnum.F2,_CMMISDK_Illuminant.ILL_F2),
            (IlluminantEnum.F6,_CMMISDK_Illuminant.ILL_F6),
            (IlluminantEnum.F7,_CMMISDK_Illuminant.ILL_F7),
            (IlluminantEnum.F8,_CMMISDK_Illuminant.ILL_F8),
            (IlluminantEnum.F10,_CMMISDK_Illuminant.ILL_F10),
            (IlluminantEnum.F11,_CMMISDK_Illuminant.ILL_F11),
            (IlluminantEnum.F12,_CMMISDK_Illuminant.ILL_F12),
            (IlluminantEnum.ID50,_CMMISDK_Illuminant.ILL_ID50),
            (IlluminantEnum.ID65,_CMMISDK_Illuminant.ILL_ID65),
            (IlluminantEnum.LEDB1,_CMMISDK_Illuminant.ILL_LED_B1),
            (IlluminantEnum.LEDB2,_CMMISDK_Illuminant.ILL_LED_B2),
            (IlluminantEnum.LEDB3,_CMMISDK_Illuminant.ILL_LED_B3),
            (IlluminantEnum.LEDB4,_CMMISDK_Illuminant.ILL_LED_B4),
            (IlluminantEnum.LEDB5,_CMMISDK_Illuminant.ILL_LED_B5),
            (IlluminantEnum.LEDBH1,_CMMISDK_Illuminant.ILL_LED_BH1),
            (IlluminantEnum.LEDRGB1,_CMMISDK_Illuminant.ILL_LED_RGB1),
            (IlluminantEnum.LEDV1,_CMMISDK_Illuminant.ILL_LED_V1),
            (IlluminantEnum.LEDV2,_CMMISDK_Illuminant.ILL_LED_V2),
            (IlluminantEnum.USER,_CMMISDK_Illuminant.ILL_USER1),
        };
        /// <summary>
        /// Key for tolerance items whose observation condition is a NoObservationConditionItem. It
        /// lies outside the 0 to 2 range GetObsIll can return, so it never collides with a
        /// configured condition in the pairs dictionary. Tolerances under this key are sent twice,
        /// for indexes 0 and 1.
        /// </summary>
        private readonly int _noObservationConditionItemObsIll = 10;

        /// <summary>
        /// Output grids for BuildTargetData. 360 to 740 at 10 gives (740 - 360) / 10 + 1 = 39
        /// values, 400 to 700 at 10 gives 31, and 400 to 700 at 20 gives 16.
        /// </summary>
        public enum WaveLengthPatternEnum
        {
            WaveLengthFrom360To740Pitch10,
            WaveLengthFrom400To700Pitch10,
            WaveLengthFrom400To700Pitch20
        };

        /// <summary>
        /// Read as a Sample by the build methods. Its measured data supplies the spectra, colours,
        /// traits and properties that are converted.
        /// </summary>
        private Target _target;
        private Sample _sample;
        /// <summary>
        /// Copied into group_list by BuildTargetPropertyAll. It holds five zeros unless GroupList
        /// replaces the array.
        /// </summary>
        private int[] _groupList = new int[5];
        private BankToleranceCollection _bankToleranceCollection;
        /// <summary>
        /// Up to three configured observer/illuminant conditions. GetObsIll numbers the ones that
        /// are set in Primary, Secondary, Teritary order and skips unset slots.
        /// </summary>
        private SensorObserverIlluminant _observerIlluminantPrimary;
        private SensorObserverIlluminant _observerIlluminantSecondary;
        private SensorObserverIlluminant _observerIlluminantTeritary;
        private bool _isOpacity;
        private bool _isUvSettings;
        /// <summary>
        /// SC_NONE by default. With this value IsNoTraitForSdk is true whenever neither opacity nor
        /// UV settings apply, and total opacity tolerances are sent as TOLETYPE_SPEC.
        /// </summary>
        private _CMMISDK_SpecularComponent _sdkSpecularComponent = _CMMISDK_SpecularComponent.SC_NONE;
        /// <summary>
        /// Null until CapabilityOfFunction is called. While it is null, HasCapabilityOfGlossCal
        /// returns true, so gloss data is exported by default.
        /// </summary>
        private CMMISDK_Capability? _capabilityOfFunction;

        /// <summary>
        /// GUID of the user illuminant for each observation condition, read by GetObsIll for USER
        /// conditions. The first GUID stored for a condition is the one kept.
        /// </summary>
        private Dictionary<ObservationCondition, string> _userIlluminantList = new Dictionary<ObservationCondition, string>();

        /// <summary>
        /// CMMISDK_DataBuilder()
        /// </summary>
        public CmmisdkDataBuilder()
        {
        }

        /// <summary>
        /// Sets the measurement that most Build methods read. Like the other setters, it only
        /// stores the value and returns this builder, so calls can be chained before any Build
        /// call.
        /// </summary>
        public CmmisdkDataBuilder Target(Target target)
        {
            this._target = target;
            return this;
        }

        /// <summary>
        /// Only BuildSampleInstrumentUuid and the trait lookups read the sample, and the trait
        /// lookups use it only when no target is set.
        /// </summary>
        public CmmisdkDataBuilder Sample(Sample sample)
        {
            this._sample = sample;
            return this;
        }

        /// <summary>
        /// When this is left unset, BuildTargetTolerances and BuildTargetParametricCoefficients
        /// fill the field from the target's tolerances on first enumeration.
        /// </summary>
        public CmmisdkDataBuilder BankToleranceCollection(BankToleranceCollection bankToleranceCollection)
        {
            this._bankToleranceCollection = bankToleranceCollection;
            return this;
        }

        /// <summary>
        /// 測色値の比較条件設定
        /// </summary>
        /// <param name="observerIlluminant">測定時の観測者照明体</param>
        /// <param name="guid">ユーザー照明体のGUID</param>
        /// <returns></returns>
        public CmmisdkDataBuilder ObserverIlluminant(SensorObserverIlluminant observerIlluminant, string guid)
        {
            // The GUID is registered before the condition is stored. GetObsIll reads it by the
            // condition when matching user illuminants.
            if (this._userIlluminantList != null && !this._userIlluminantList.ContainsKey(observerIlluminant.Condition))
            {
                // A later call with the same condition still replaces the stored
                // SensorObserverIlluminant below, but the GUID from the first call is kept.
                this._userIlluminantList.Add(observerIlluminant.Condition, guid);
            }

            // A condition other than the three listed is recorded only in the GUID dictionary and
            // gets no slot, so GetObsIll never returns an index for it.
            switch (observerIlluminant.Condition)
            {
                case ObservationCondition.Primary:
                    _observerIlluminantPrimary = observerIlluminant;
                    break;
                case ObservationCondition.Secondary:
                    _observerIlluminantSecondary = observerIlluminant;
                    break;
                case ObservationCondition.Teritary:
                    _observerIlluminantTeritary = observerIlluminant;
                    break;
            }
            return this;
        }


        /// <summary>
        /// 設定対象データの設定
        /// </summary>
        /// <param name="groupList">設定対象のデータ情報が格納された整数配列(アクノリッジ送信時に格納する)</param> 
        /// <returns></returns>
        public CmmisdkDataBuilder GroupList(int[] groupList)
        {
            // The caller's array replaces the default one as it is, so changes the caller makes to
            // it later appear in group_list.
            this._groupList = groupList;
            return this;
        }

        /// <summary>
        /// Opacity情報判定の設定
        /// </summary>
        /// <param name="isOpacity">Opacityかどうか</param>
        /// <returns></returns>
        public CmmisdkDataBuilder IsOpacity(bool isOpacity)
        {
            // True forces IsOpacity to return true whatever the target's traits are. False leaves
            // the decision to whether the target's trait type is Opacity.
            _isOpacity = isOpacity;
            return this;
        }

        /// <summary>
        /// Uv(Color)情報判定の設定
        /// </summary>
        /// <param name="isUvSettings">Uv(Color)かどうか</param>
        /// <returns></returns>
        public CmmisdkDataBuilder IsUvSettings(bool isUvSettings)
        {
            // True forces IsUvSettings to return true whatever the target's traits are. False
            // leaves the decision to whether the target's trait type is UvSettings.
            _isUvSettings = isUvSettings;
            return this;
        }

        /// <summary>
        /// 装置機能情報の設定
        /// </summary>
        /// <param name="capability">設定する装置機能</param>
        /// <returns></returns>
        public CmmisdkDataBuilder CapabilityOfFunction(CMMISDK_Capability capability)
        {
            // Once this is set, gloss data and the colour-and-gloss measurement mode depend on
            // whether the capability list contains the code 1020.
            this._capabilityOfFunction = capability;
            return this;
        }

        /// <summary>
        /// データ種類に入る光沢情報の設定
        /// </summary>
        /// <param name="sdkSpecularComponent">データ種類に入る光沢情報</param>
        /// <returns></returns>
        public CmmisdkDataBuilder SpecularComponent(_CMMISDK_SpecularComponent sdkSpecularComponent)
        {
            // Chooses the tolerance type for groups without opacity or UV traits. It also decides
            // which tolerance types the total opacity tolerance is sent with.
            this._sdkSpecularComponent = sdkSpecularComponent;
            return this;
        }

        /// <summary>
        /// サンプルのインスツルメントUUIDの取得を生成
        /// </summary>
        /// <returns></returns>
        public CMMISDK_Uuid BuildSampleInstrumentUuid()
        {
            // Reads the sample's DataID, not the UUID of its measured data that the property
            // record uses.
            WelrevelAssert.Assert(_sample != null);
            return GetInstrumentUuid(_sample);
        }

        /// <summary>
        /// 基準値のインスツルメントUUIDの取得を生成
        /// </summary>
        /// <returns></returns>
        public CMMISDK_Uuid BuildTargetInstrumentUuid()
        {
            // Fails the assertion when no target is set. The result wraps the target's DataID
            // bytes.
            WelrevelAssert.Assert(_target != null);
            return GetInstrumentUuid(_target);
        }

        /// <summary>
        /// 基準値の情報の取得を生成
        /// </summary>
        /// <returns></returns>
        public CMMISDK_TargetPropertyAll BuildTargetPropertyAll()
        {
            // Each property is derived from the target's measured data at call time, except two.
            // group_list comes from the stored array, and warning_level comes from the target's
            // own tolerance collection rather than the one set through BankToleranceCollection.
            var target = _target;
            WelrevelAssert.Assert(_target != null);
            // meas_angle is -1 when no known geometry is found, and meas_uv is -1 when no UV
            // condition applies. name is a fixed 64-byte ASCII buffer.
            return new CMMISDK_TargetPropertyAll()
            {
                date = GetPropertyDate(target),
                group_list = this._groupList,
                meas_type = (int)GetPropertyMeasType((target as Sample).Data),
                meas_mode = (int)GetPropertyMeasMode((target as Sample).Data),
                meas_area = (int)GetPropertyMeasArea((target as Sample).Data),
                meas_angle = GetPropertyMeasAngle((target as Sample).Data),
                meas_ldirection = GetPropertyLightDirection((target as Sample).Data),
                meas_scie = (int)GetPropertySpecularComponent((target as Sample).Data),
                meas_uv = GetPropertyUv((target as Sample).Data),
                warning_level = GetWarningLevel(target),
                warning = GetPropertyWarning((target as Sample).Data),
                data_attr = (int)GetPropertyDataAttrAll(target),
                uuid = GetUuid(target),
                name = GetPropertyName(target)
            };
        }

        /// <summary>
        /// 基準値の情報(UUID固定)の取得を生成
        /// </summary>
        /// <returns></returns>
        public CMMISDK_TargetPropertyAll BuildTargetPropertyAllWithAutomaticNumberingUuid()
        {
            // Every field except uuid matches BuildTargetPropertyAll. The UUID is replaced by the
            // adaptor's shared constant bytes.
            var property = BuildTargetPropertyAll();
            //自動採番用のバイト配列に置き換え
            property.uuid = CmmisdkAdaptor.MAGIC_UUID_BYTES;
            return property;
        }

        /// <summary>
        /// 基準値の分光値の取得(IEnumerator)を生成
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TargetData> BuildTargetData()
        {
            // The default grid yields 39 values per spectrum, which fills the whole 39-element
            // data buffer.
            return BuildTargetData(WaveLengthPatternEnum.WaveLengthFrom360To740Pitch10);
        }
        /// <summary>
        /// 基準値の分光値の取得(IEnumerator)を生成
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TargetData> BuildTargetData(WaveLengthPatternEnum wlPattern)
        {
            // Because this is an iterator, the assertion and the reads below run only when the
            // caller starts enumerating, not when the method is called.
            WelrevelAssert.Assert(_target != null);
            Wavelength startWavelength;
            Wavelength endWavelength;
            Wavelength offset;
            switch (wlPattern)
            {
                case WaveLengthPatternEnum.WaveLengthFrom360To740Pitch10:
                    startWavelength = new Wavelength(360);
                    endWavelength = new Wavelength(740);
                    offset = new Wavelength(10);
                    break;
                case WaveLengthPatternEnum.WaveLengthFrom400To700Pitch10:
                    startWavelength = new Wavelength(400);
                    endWavelength = new Wavelength(700);
                    offset = new Wavelength(10);
                    break;
                case WaveLengthPatternEnum.WaveLengthFrom400To700Pitch20:
                    startWavelength = new Wavelength(400);
                    endWavelength = new Wavelength(700);
                    offset = new Wavelength(20);
                    break;
                // Any other pattern value falls back to the 39-point grid.
                default:
                    startWavelength = new Wavelength(360);
                    endWavelength = new Wavelength(740);
                    offset = new Wavelength(10);
                    break;
            }
            // One record is produced per spectrum. The SDK buffer is always 39 doubles, so shorter
            // grids leave trailing zeros: 400 to 700 at pitch 20 gives 16 values and 23 zeros.
            foreach (var spectrum in (_target as Sample).Data.Spectrums)
            {
                CMMISDK_Data data = new CMMISDK_Data
                {
                    data = new double[39]
                };

                // The converted values go in from index 0, in grid order.
                ConvertSpectrumData(spectrum, (startWavelength, endWavelength, offset), out double[] outDoubleData);
                Array.Copy(outDoubleData, 0, data.data, 0, outDoubleData.Length);

                // The data type comes from the spectrum's opacity, UV or specular property, chosen
                // according to the target's trait type.
                yield return new TargetData(GetDataType(spectrum), data);
            }
            // Gloss values are appended after all spectra, and only when the gloss capability
            // allows it or no capability was set.
            if (HasCapabilityOfGlossCal())
            {
                foreach (var physicalProperty in (_target as Sample).Data.PhysicalProperties)
                {
                    CMMISDK_Data data = new CMMISDK_Data
                    {
                        data = new double[39]
                    };

                    // Each physical property is read as ColorGloss, and its single value goes in
                    // slot 0. The other 38 slots stay zero.
                    data.data[0] = (physicalProperty as ColorGloss).Value;

                    yield return new TargetData(_CMMISDK_DataType.DATATYPE_GLOSS, data);
                }
            }
        }

        /// <summary>
        /// Resamples a spectrum onto the from, to, offset grid by index arithmetic, without
        /// interpolation. Each output takes the source value at a computed index. Outputs before
        /// the source start repeat the first source value, and outputs past spectrum.To repeat the
        /// last one.
        /// </summary>
        public void ConvertSpectrumData(Spectrum spectrum, (Wavelength from, Wavelength to, Wavelength offset) toWaveLength, out double[] outData)
        {
            // Integer division, so a span not divisible by the offset is truncated. 360 to 740 at
            // 10 gives 38 + 1 = 39.
            int count = ((int)toWaveLength.to - (int)toWaveLength.from) / (int)toWaveLength.offset + 1;

            outData = new double[count];

            // Source index of the grid's first wavelength. It is negative when the grid starts
            // before the spectrum: (360 - 400) / 10 = -4 for a spectrum starting at 400 with pitch
            // 10.
            int start = ((int)toWaveLength.from - (int)spectrum.From) / (int)spectrum.Pitch;
            // Counts the leading outputs that fall before the source start. It rises by one for
            // each such output until it reaches 0.
            int startSource = start;
            for (int i = 0; i < outData.Length; i++)
            {
                // The do/while(false) block runs once per output. Its continue jumps to the false
                // condition, so it ends work for that output only.
                do
                {
                    // With start = -4, outputs 0 to 3 all take the value at spectrum.From.
                    if (startSource < 0)
                    {
                        outData[i] = spectrum.Value(spectrum.From);

                        startSource++;
                        continue;
                    }
                    // The source index is start plus i times offset / 10, evaluated as (i *
                    // offset) / 10, so the step is 1 for pitch 10 and 2 for pitch 20. Continuing
                    // the example, output 4 reads index -4 + 4 = 0, the first source wavelength,
                    // and output 5 reads index 1.
                    var w = spectrum.Wavelength(start + i * (int)toWaveLength.offset / (int)new Wavelength(10));
                    // Indexes that map beyond spectrum.To repeat the last source value. A spectrum
                    // ending at 700 therefore fills every output mapped past 700 with its 700
                    // value.
                    if (w <= spectrum.To)
                    {
                        outData[i] = spectrum.Value(w);
                    }
                    else
                    {
                        outData[i] = spectrum.Value(spectrum.To);
                    }
                } while (false);
            }
        }

        /// <summary>
        /// 測定分光値の取得(IEnumerator)を生成
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TargetDataColor> BuildTargetDataColor(List<SensorUserIlluminantInfo> sensorUserIlluminantInfo, IEnumerable<IlluminantEnum> usableIlluminants = null, UserIlluminantDocumentData userIlluminantData = null)
        {
            // Checked only once enumeration starts, since this is an iterator.
            WelrevelAssert.Assert(_target != null);
            // Stays null when the first colour bank has no USER entry. The GUID match below then
            // selects only info entries whose GUID is also null.
            string targetUserIlluminantGuid = null;

            // データにユーザー照明体情報が含まれているか確認する
            // sample.Data.Colors.First().UserIlluminantGuidが同一の値で来る前提
            if ((_target as Sample).Data.Colors.FirstOrDefault() is ColorBank filteredColorBank)
            {
                // SDKはデータ単位でユーザー照明体のGUIDを設定する。そのため、ユーザー照明体の情報が含まれるデータ単位でSDKに設定しなければならない。
                // これはドキュメントと同一のGUIDのデータ情報を取得する
                if (filteredColorBank.Where(x => x.Illuminant == IlluminantEnum.USER).Count() > 0)
                {
                    // Takes the GUID of the first USER entry in that bank.
                    targetUserIlluminantGuid = (_target as Sample).Data.Colors.FirstOrDefault().Where(x => x.Illuminant == IlluminantEnum.USER).FirstOrDefault().UserIlluminantGuid;
                }
            }
            // ユーザー照明体のGUIDからユーザー照明体のデータを取得する
            if (sensorUserIlluminantInfo != null)
            {
                // If more than one entry matches, the last match supplies the document data. With
                // no match, the userIlluminantData argument passed in is kept.
                foreach (var item in sensorUserIlluminantInfo)
                {
                    // The string == operator compares ordinally and treats two nulls as equal.
                    if (item.GUID == targetUserIlluminantGuid)
                    {
                        userIlluminantData = item.DocumentData;
                    }
                }
            }

            // Each colour bank is numbered on its own: obsIll restarts at -1, so the bank's first
            // yielded record gets 0. colorCond is shared by all entries of the bank, so a field
            // that an entry does not set keeps the previous entry's value.
            foreach (var colorBank in (_target as Sample).Data.Colors)
            {
                int obsIll = -1;
                CMMISDK_ColorCond colorCond = new CMMISDK_ColorCond();
                // Holds no buffer until an entry is converted. The extra record added after the
                // loop reuses whatever the last converted entry left here.
                CMMISDK_Data data = default;
                var useUserIlluminant = false;

                foreach (var xyz in colorBank)
                {
                    // An observer outside the lookup table leaves obs as it was from the previous
                    // entry.
                    if (TryCMMISDKObserver(xyz.Observer, out var sdkObserver))
                    {
                        colorCond.obs = (int)sdkObserver;
                    }

                    // A skipped entry does not advance obsIll, so the next yielded record takes
                    // the number the skipped entry would have had.
                    if (usableIlluminants != null && !usableIlluminants.Contains(xyz.Illuminant))
                    {
                        //測定照明体含まれていない場合はスキップ
                        continue;
                    }
                    else if (usableIlluminants != null && IlluminantEnum.USER == xyz.Illuminant && targetUserIlluminantGuid != null && targetUserIlluminantGuid != xyz.UserIlluminantGuid)
                    {
                        //指定したユーザー照明体(Guidが一致していないユーザー照明体)である場合、スキップする(後でイルミ情報にユーザー照明体を設定する)
                        useUserIlluminant = true;
                        continue;
                    }
                    else if (TryCMMISDKIlluminant(xyz.Illuminant, out var sdkIlluminant))
                    {
                        {
                            colorCond.ill = (int)sdkIlluminant;
                        }
                    }

                    // The colour space code tells the SDK which triple follows: 0 for L*a*b*, 2
                    // for Hunter Lab and 4 for the raw X, Y, Z. The user illuminant document data,
                    // which may be null, is passed to both conversions.
                    if (xyz.OriginalColorSpace == ColorSpaceEnum.Lab)
                    {
                        colorCond.colorSpace = 0;
                        ColorimetricConverter.ConvertXyzToLab(xyz, out var l, out var a, out var b, userIlluminantData);
                        data.data = new double[39];
                        data.data[0] = l;
                        data.data[1] = a;
                        data.data[2] = b;
                    }
                    else if (xyz.OriginalColorSpace == ColorSpaceEnum.Hunter_Lab)
                    {
                        colorCond.colorSpace = 2;
                        ColorimetricConverter.ConvertXyzToHunterLab(xyz, out var l, out var a, out var b, userIlluminantData);
                        data.data = new double[39];
                        data.data[0] = l;
                        data.data[1] = a;
                        data.data[2] = b;
                    }
                    else
                    {
                        colorCond.colorSpace = 4;
                        data.data = new double[39];
                        data.data[0] = xyz.X;
                        data.data[1] = xyz.Y;
                        data.data[2] = xyz.Z;
                    }

                    // ++obsIll numbers the yielded records 0, 1, 2 and so on within the bank.
                    yield return new TargetDataColor(GetDataType(colorBank), ++obsIll, colorCond, data);
                }

                // Only one record came out of this bank. A second record with index 1 is therefore
                // yielded from the same data, so the SDK gets values for both index 0 and index 1.
                if (obsIll == 0)
                {
                    // Count() counts every entry in the bank, skipped ones included. A
                    // single-entry bank gets ill 0 in the copy. A larger bank reduced to one
                    // record gets ill 0 only when a USER entry was skipped for its GUID; otherwise
                    // it keeps the ill of the record already yielded.
                    if (colorBank.Count() == 1)
                    {
                        colorCond.ill = 0;
                        yield return new TargetDataColor(GetDataType(colorBank), ++obsIll, colorCond, data);
                    }
                    else
                    {
                        if (useUserIlluminant)
                        {
                            //指定したユーザー照明体が含まれていた場合、イルミ情報にユーザー照明体を設定する(Guidを使って検索する処理を行わず設定する理由は上書き判定で差異が出ないように区別するため)
                            colorCond.ill = 0;
                        }
                        yield return new TargetDataColor(GetDataType(colorBank), ++obsIll, colorCond, data);
                    }
                }
            }
        }

        /// <summary>
        /// 判定条件データの取得を生成
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TargetTolerance> BuildTargetTolerances()
        {
            // Falls back to the target's tolerances and stores them in the field, so later
            // BuildWarningLevel and BuildTargetParametricCoefficients calls use the same
            // collection. With neither set, the sequence is empty.
            if (_bankToleranceCollection == null)
            {
                _bankToleranceCollection = _target?.Tolerances;
                if (_bankToleranceCollection == null)
                    yield break;
            }

            // Tolerances are emitted group by group, one group per trait key. The total tolerances
            // follow after all groups.
            foreach (var traitType in _bankToleranceCollection.Keys)
            {
                // group judgeable
                var groupJudgeable = _bankToleranceCollection.IsGroupJudgeable[traitType];

                var bankTolerance = _bankToleranceCollection[traitType];

                // For each index, holds the single CMC, DE94, DE00 and DE94 special item allowed
                // to be sent. Other items of these families are dropped below.
                var pairs = new Dictionary<int, (ColorListItem cmc, ColorListItem de94, ColorListItem de00, ColorListItem de94sp)>();

                // 有指観測条件情報の判定条件
                for (int obsIll = 0; obsIll < 3; obsIll++)
                {
                    TryGetParametricListItem(bankTolerance, obsIll, out var colorCmc, out var colorDE94, out var colorDE00, out var colorDE94sp);

                    // After the loop the keys are 0, 1, 2 and 10. These cover every index
                    // GetObsIll can return apart from -1, plus the no-condition key.
                    if ((obsIll == 0) || (obsIll == 1))
                    {
                        pairs.Add(obsIll, (colorCmc, colorDE94, colorDE00, colorDE94sp));
                    }
                    else
                    {
                        // Key 10 is added here, so a no-condition tolerance always finds an entry
                        // in pairs. It holds the items that have no observation condition.
                        pairs.Add(obsIll, (colorCmc, colorDE94, colorDE00, colorDE94sp));
                        TryGetParametricListItem(bankTolerance, _noObservationConditionItemObsIll, out colorCmc, out colorDE94, out colorDE00, out colorDE94sp);
                        pairs.Add(_noObservationConditionItemObsIll, (colorCmc, colorDE94, colorDE00, colorDE94sp));
                    }
                }

                // Each tolerance item in the group becomes zero, one or two records, depending on
                // its kind and its observation condition.
                foreach (var k in bankTolerance.Tolerances.Keys)
                {
                    // CMMISDK
                    // SdkSpecularComponent Noneの場合は測定データのスペキュラーコンポーネントに依存したデータを送るので、SCIの判定条件は送らない
                    int obsIll = -1;
                    CMMISDK_ToleranceData toleranceData = default;

                    // 色差条件（無指定の観測条件情報の判定条件）
                    if (k is ICalcColorListItem colorListItem)
                    {
                        var cObservationConditionItem = colorListItem.ObservationConditionItem;
                        var tolerance = bankTolerance.Tolerances[k];
                        // Items with a NullTolerance produce no record.
                        if (tolerance is NullTolerance)
                        {
                            continue;
                        }

                        var listItemCode = (ListItemCode)k.Id;

                        toleranceData = GetToleranceData(groupJudgeable, listItemCode, tolerance);

                        // Items without an observation condition take key 10. Other items take the
                        // index of the matching configured condition, or -1 when none matches.
                        if (colorListItem.ObservationConditionItem is NoObservationConditionItem)
                        {
                            obsIll = _noObservationConditionItemObsIll;
                        }
                        else
                        {
                            obsIll = GetObsIll(cObservationConditionItem);
                        }

                        // An item whose condition matches no configured observer/illuminant is not
                        // sent.
                        if (obsIll < 0)
                        {
                            continue;
                        }

                        var pair = pairs[obsIll];

                        // Within the four delta E families, only the item chosen for this index by
                        // TryGetParametricListItem passes: of two enabled CMC items at index 0,
                        // only the last one is sent. Codes outside these families always pass. The
                        // && terms bind before the || terms.
                        if (IsCmc(listItemCode) && !k.Equals(pair.cmc)
                             || IsDE94(listItemCode) && !k.Equals(pair.de94)
                             || IsDE00(listItemCode) && !k.Equals(pair.de00)
                             || IsDE94Sp(listItemCode) && !k.Equals(pair.de94sp))
                        {
                            continue;
                        }

                        {
                            // With opacity, BlackBack gives SCE and every other trait gives SPEC.
                            // With UV settings, cut groups give SCE and every other trait gives
                            // SPEC. Otherwise the set specular component, the trait derived from
                            // the measured data or the group's own trait decides.
                            var toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                            if (IsOpacity())
                            {
                                if (traitType.Equals(new GroupTrait(OpacityBacking.WhiteBack)))
                                {
                                    toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                                }
                                else if (traitType.Equals(new GroupTrait(OpacityBacking.BlackBack)))
                                {
                                    toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SCE;
                                }
                            }
                            else
                            {
                                if (IsUvSettings())
                                {
                                    if (traitType.Equals(new GroupTrait(UvCondition.Full)))
                                    {
                                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                                    }
                                    else if ((traitType.Property as UvCondition)?.IsCutGroup() == true)
                                    {
                                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SCE;
                                    }
                                }
                                else
                                {
                                    // This branch is reached only without opacity or UV settings,
                                    // so IsNoTraitForSdk here reduces to the specular component
                                    // being SC_NONE or SC_SCE. SC_SCE gives SCE and SC_NONE gives
                                    // SPEC, while SC_SCI and SC_SCIE go on to the checks below.
                                    if (IsNoTraitForSdk())
                                    {
                                        toleranceType = _sdkSpecularComponent == _CMMISDK_SpecularComponent.SC_SCE
                                            ? _CMMISDK_ToleranceType.TOLETYPE_SCE
                                            : _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                                    }
                                    else if (IsNoTraitForMeasuredData())
                                    {
                                        // The measured data has trait type None here, so the
                                        // traits come from its specular components, and the first
                                        // one found decides. Data yielding none gives SPEC.
                                        if (GetGroupTraitFromMeasuredData().Any())
                                        {
                                            toleranceType = GetGroupTraitFromMeasuredData().First().ConvertToCMMISDKToleranceType();
                                        }
                                        else
                                        {
                                            toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                                        }
                                    }
                                    else
                                    {
                                        toleranceType = traitType.ConvertToCMMISDKToleranceType();
                                    }
                                }
                            }
                            // An item with no observation condition is sent for indexes 0 and 1
                            // with the same data, and never for index 2.
                            if (obsIll != _noObservationConditionItemObsIll)
                            {
                                yield return new TargetTolerance(toleranceType, obsIll, listItemCode.ConvertToCMMISDKToleranceId(), toleranceData);
                            }
                            else
                            {
                                yield return new TargetTolerance(toleranceType, 0, listItemCode.ConvertToCMMISDKToleranceId(), toleranceData);
                                yield return new TargetTolerance(toleranceType, 1, listItemCode.ConvertToCMMISDKToleranceId(), toleranceData);
                            }
                        }
                    }
                    // 色差以外
                    else if (k is IMultiConditionColorListItem multiListItem)
                    {
                        // Multi-condition items skip the pairs filter and are sent only at index
                        // 0.
                        var tolerance = bankTolerance.Tolerances[k];
                        if (tolerance is NullTolerance)
                        {
                            continue;
                        }

                        var listItemCode = (ListItemCode)k.Id;

                        toleranceData = GetToleranceData(groupJudgeable, listItemCode, tolerance);

                        var cObservationConditionItem1 = multiListItem.PrimaryObservationConditionItem;
                        var obsIll1 = GetObsIll(cObservationConditionItem1);

                        var colorListItem2 = multiListItem.SecondaryObservationConditionItem;
                        var obsIll2 = GetObsIll(colorListItem2);


                        // The item is sent only when its primary or secondary condition is the
                        // first configured one. Primary 1 with secondary 0 passes; primary 1 with
                        // secondary 2 does not.
                        if (obsIll1 != 0 && obsIll2 != 0)
                        {
                            continue;
                        }
                        obsIll = 0;

                        {
                            // Same tolerance type rules as for the single-condition items above. A
                            // change to one block needs the same change in the other.
                            var toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                            if (IsOpacity())
                            {
                                if (traitType.Equals(new GroupTrait(OpacityBacking.WhiteBack)))
                                {
                                    toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                                }
                                else if (traitType.Equals(new GroupTrait(OpacityBacking.BlackBack)))
                                {
                                    toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SCE;
                                }
                            }
                            else
                            {
                                if (IsUvSettings())
                                {
                                    if (traitType.Equals(new GroupTrait(UvCondition.Full)))
                                    {
                                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                                    }
                                    else if ((traitType.Property as UvCondition)?.IsCutGroup() == true)
                                    {
                                        toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SCE;
                                    }
                                }
                                else
                                {
                                    if (IsNoTraitForSdk())
                                    {
                                        toleranceType = _sdkSpecularComponent == _CMMISDK_SpecularComponent.SC_SCE ?
                                            _CMMISDK_ToleranceType.TOLETYPE_SCE : _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                                    }
                                    else if (IsNoTraitForMeasuredData())
                                    {
                                        if (GetGroupTraitFromMeasuredData().Any())
                                        {
                                            toleranceType = GetGroupTraitFromMeasuredData().First().ConvertToCMMISDKToleranceType();
                                        }
                                        else
                                        {
                                            toleranceType = _CMMISDK_ToleranceType.TOLETYPE_SPEC;
                                        }

                                    }
                                    else
                                    {
                                        toleranceType = traitType.ConvertToCMMISDKToleranceType();
                                    }
                                }
                            }
                            yield return new TargetTolerance(toleranceType, obsIll, listItemCode.ConvertToCMMISDKToleranceId(), toleranceData);
                        }
                    }
                }
            }
            // Total tolerances are read from the collection as a whole, judged with
            // IsTotalJudgeable, and not checked against the pairs selection.
            foreach (var k in _bankToleranceCollection.TotalTolerance.Tolerances)
            {
                if (k.Value is NullTolerance)
                {
                    continue;
                }
                var listItemCode = (ListItemCode)k.Key.Id;

                var toleranceData = GetToleranceData(_bankToleranceCollection.IsTotalJudgeable, listItemCode, k.Value);
                var toleranceId = listItemCode.ConvertToCMMISDKToleranceId();

                // Assumes the key implements ICalcColorListItem; the explicit cast throws
                // InvalidCastException otherwise.
                if (toleranceId == _CMMISDK_ToleranceId.TOLERANCE_ID_DOPACITY)
                {
                    var observationConditionItem = ((ICalcColorListItem)k.Key).ObservationConditionItem;
                    var obsIllg = GetObsIll(observationConditionItem);
                    if (obsIllg < 0)
                    {
                        continue;
                    }

                    // SC_NONE sends one SPEC record, SC_SCE one SCE record and SC_SCIE one of
                    // each. Any other value, SC_SCI included, sends nothing for this item.
                    if (_sdkSpecularComponent == _CMMISDK_SpecularComponent.SC_NONE)
                    {
                        yield return new TargetTolerance(_CMMISDK_ToleranceType.TOLETYPE_SPEC, obsIllg, toleranceId, toleranceData);
                    }
                    else if (_sdkSpecularComponent == _CMMISDK_SpecularComponent.SC_SCE)
                    {
                        yield return new TargetTolerance(_CMMISDK_ToleranceType.TOLETYPE_SCE, obsIllg, toleranceId, toleranceData);
                    }
                    else if (_sdkSpecularComponent == _CMMISDK_SpecularComponent.SC_SCIE)
                    {
                        yield return new TargetTolerance(_CMMISDK_ToleranceType.TOLETYPE_SPEC, obsIllg, toleranceId, toleranceData);
                        yield return new TargetTolerance(_CMMISDK_ToleranceType.TOLETYPE_SCE, obsIllg, toleranceId, toleranceData);
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    // Other total tolerances go out as SPEC at index 0. The exception is DGLOSS8,
                    // whose index comes from its observation condition through GetObsIll.
                    int obsIll = 0;
                    if (toleranceId == _CMMISDK_ToleranceId.TOLERANCE_ID_DGLOSS8)
                    {
                        var observationConditionItem = ((ICalcColorListItem)k.Key).ObservationConditionItem;
                        obsIll = GetObsIll(observationConditionItem);
                    }
                    yield return new TargetTolerance(_CMMISDK_ToleranceType.TOLETYPE_SPEC, obsIll, toleranceId, toleranceData);
                }
            }
        }
    

        /// <summary>
        /// 偏差値判定条件データの取得を生成
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TargetToleranceParametricCoefficient> BuildTargetParametricCoefficients()
        {
            // Maps the L, C and H weights into coef slots 0, 1 and 2. A weight missing from the
            // collection leaves its slot at 0.
            Func<CalcColorParameterCollection, CMMISDK_ParametricCoef> toParametric = x =>
            {
                var r = new CMMISDK_ParametricCoef();
                r.coef = new double[3];

                if (x.TryGetValue(CalcColorParameterEnum.L, out double v1))
                {
                    r.coef[0] = v1;
                }
                if (x.TryGetValue(CalcColorParameterEnum.C, out double v2))
                {
                    r.coef[1] = v2;
                }
                if (x.TryGetValue(CalcColorParameterEnum.H, out double v3))
                {
                    r.coef[2] = v3;
                }

                return r;
            };

            // Same fallback as BuildTargetTolerances: the field is filled from the target and kept
            // for later calls.
            if (_bankToleranceCollection == null)
            {
                _bankToleranceCollection = _target?.Tolerances;
                if (_bankToleranceCollection == null)
                    yield break;
            }

            foreach (var traitType in _bankToleranceCollection.Keys)
            {
                // The tolerance type comes straight from the trait, without the opacity, UV and
                // specular component rules that BuildTargetTolerances applies.
                var traitCmmiSdkToleranceType = traitType.ConvertToCMMISDKToleranceType();
                var bankTolerance = _bankToleranceCollection[traitType];
                // Picks at most one item per family among the items matching any configured
                // condition. Each trait therefore yields zero to four records, in the order CMC,
                // DE94, DE00, DE94 special.
                TryGetParametricListItem(bankTolerance, out var cmc, out var de94, out var de00, out var de94sp);
                if (cmc != null)
                {
                    var r = toParametric(cmc.CalcColorParameters);
                    yield return new TargetToleranceParametricCoefficient(traitCmmiSdkToleranceType, _CMMISDK_ParametricId.PARAMETRIC_ID_CMC, r);
                }
                if (de94 != null)
                {
                    var r = toParametric(de94.CalcColorParameters);
                    yield return new TargetToleranceParametricCoefficient(traitCmmiSdkToleranceType, _CMMISDK_ParametricId.PARAMETRIC_ID_DE94, r);
                }
                if (de00 != null)
                {
                    var r = toParametric(de00.CalcColorParameters);
                    yield return new TargetToleranceParametricCoefficient(traitCmmiSdkToleranceType, _CMMISDK_ParametricId.PARAMETRIC_ID_DE00, r);
                }
                if (de94sp != null)
                {
                    var r = toParametric(de94sp.CalcColorParameters);
                    yield return new TargetToleranceParametricCoefficient(traitCmmiSdkToleranceType, _CMMISDK_ParametricId.PARAMETRIC_ID_DE94SP, r);
                }
            }
        }

        /// <summary>
        /// 基準値の判定条件に基づいた警告レベルの取得
        /// </summary>
        /// <returns></returns>
        public int BuildWarningLevel()
        {
            // Reads only the stored collection and returns 0 while it is null. Once a tolerance
            // builder has been enumerated, the result reflects the target's tolerances.
            return GetWarningLevel(this._bankToleranceCollection);
        }

        /// <summary>
        /// サンプル及び基準値のデータ名のバイト配列の取得
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public byte[] BuildDataNameArray(string name)
        {
            // The name becomes a 64-byte ASCII buffer, the same format as the property record's
            // name field.
            return ConvertByteArray(name, 64);
        }

        /// <summary>
        /// Sample.DataIDの取得
        /// </summary>
        /// <param name="measuredDataUUID"></param>
        /// <returns></returns>
        public CMMISDK_Uuid BuildInstrumentUuid(MeasuredDataUUID measuredDataUUID)
        {
            // Wraps the bytes of the given measured data UUID without reading the target or the
            // sample.
            return new Dradevio.CMMISDK.API.CMMISDK_Uuid
            {
                uuid = measuredDataUUID.AsBytes()
            };
        }

        /// <summary>
        /// Propertyを取得する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="measuredData"></param>
        /// <param name="pCode"></param>
        /// <returns></returns>
        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            // Banks are filtered lazily, so each enumeration of the result scans them again. The
            // (T)(object) cast throws InvalidCastException when a bank's property is not a T.
            return measuredData.Banks.Where(x => (x is IMeasuredDataComponent) &&
                                                 (x as IMeasuredDataComponent).HasProperty(pCode))
                                                 .Select(x => (T)(object)(x as IMeasuredDataComponent).Property(pCode));
        }

        /// <summary>
        /// True when the flag is set or the target's trait type is Opacity. With no target, only
        /// the flag counts.
        /// </summary>
        public bool IsOpacity()
        {
            if (this._isOpacity)
            {
                return true;
            }
            if (IsOpacity((_target as Sample)?.Data))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the flag is set or the target's trait type is UvSettings. With no target, only
        /// the flag counts.
        /// </summary>
        public bool IsUvSettings()
        {
            if (this._isUvSettings)
            {
                return true;
            }
            if (IsUvSettings((_target as Sample)?.Data))
            {
                return true;
            }
            return false;
        }

        // CMMISDKに設定するSDKSpecularComponentでNone（未指定）とSCE（SCE）の場合かつ
        // 判定条件で特徴量がNoTraitの場合は、特徴量がSCIの判定条件の情報を送信しない
        // 有指赤外吸収条件、有指赤外遮蔽条件がなく、かつ有指紫外追加条件(full)ではない場合
        public bool IsNoTraitForSdk()
        {
            // With no opacity or UV and the default SC_NONE, the result is true. SC_SCI gives
            // false, and opacity data gives false whatever the specular component.
            if (!IsUvSettings() && !IsOpacity())
            {
                if (_sdkSpecularComponent == _CMMISDK_SpecularComponent.SC_NONE ||
                    _sdkSpecularComponent == _CMMISDK_SpecularComponent.SC_SCE)
                {
                    return true;
                }
            }
            return false;
        }

        // 測定データからNoTraitである場合は、SCI/SCEの判定条件の数に応じて、CMMISDKの特徴量を整形して送信する
        // 有指赤外吸収条件、有指赤外遮蔽条件がなく、かつ有指紫外追加条件(full)ではない場合
        public bool IsNoTraitForMeasuredData()
        {
            GroupTraitCollection traits = GetGroupTraitCollection();
            // False when there is no measured data to read.
            if (traits == null) return false;
            return traits.Type == GroupTraitType.None;
        }

        /// <summary>
        /// 光沢演算機能があるかどうか
        /// </summary>
        /// <returns></returns>
        public bool HasCapabilityOfGlossCal()
        {
            // Once a capability is set, only the presence of the value 1020 in its list counts.
            // With no capability set, the answer is true.
            if (_capabilityOfFunction.HasValue)
            {
                return _capabilityOfFunction.Value.list.Any(x => x == 1020);
            }
            return true;
        }

        private GroupTraitCollection GetGroupTraitCollection()
        {
            // The target's data wins; the sample's data is used only when no target is set.
            MeasuredData measureData = _target != null ? (_target as Sample)?.Data : _sample?.Data;
            if (measureData == null) return null;
            return measureData.Traits;
        }

        // Noneを排除した GroupTraitCollectionで定義された特徴量を保持する集合を返却する
        private IEnumerable<GroupTrait> GetGroupTraitFromMeasuredData()
        {
            MeasuredData measureData = _target != null ? (_target as Sample)?.Data : _sample?.Data;
            if (measureData == null)   return Enumerable.Empty<GroupTrait>();
            // Data with a real trait type returns its traits as they are.
            if (measureData.Traits.Type != GroupTraitType.None)
            {
                return measureData.Traits.ToArray();
            }

            // With trait type None, each SpecularComponent the analyzer returns is mapped: SCI to
            // Sci, SCE to Sce and anything else to NoTrait.
            GeneralMeasuredDataAnalyzer analyzer = new GeneralMeasuredDataAnalyzer();
            return analyzer.GetProperties<SpecularComponent>(measureData, PropertyCode.SpecularComponent)
                .Select(x =>
                {
                    switch (x.Value)
                    {
                        case SpecularComponentEnum.SCI:
                            return GroupTrait.Sci;
                        case SpecularComponentEnum.SCE:
                            return GroupTrait.Sce;
                        default:
                            return GroupTrait.NoTrait;
                    }
                });
        }

        private int GetObsIll(ObservationConditionItem observationConditionItem)
        {
            // Collects the set conditions in Primary, Secondary, Teritary order, so an index is a
            // position among the set ones. With only Primary and Teritary set, a match on Teritary
            // returns 1.
            List<SensorObserverIlluminant> sensorObserverIlluminants = new List<SensorObserverIlluminant>();

            if (_observerIlluminantPrimary != null)
            {
                sensorObserverIlluminants.Add(_observerIlluminantPrimary);
            }

            if (_observerIlluminantSecondary != null)
            {
                sensorObserverIlluminants.Add(_observerIlluminantSecondary);
            }
            if (_observerIlluminantTeritary != null)
            {
                sensorObserverIlluminants.Add(_observerIlluminantTeritary);
            }

            foreach (var sensorObserverIlluminantAndIndex in sensorObserverIlluminants.Select((x, i) => (x, i)))
            {
                var observerEnum = sensorObserverIlluminantAndIndex.x.Observer.ConvertToObserverEnum();
                var illuminantEnum = sensorObserverIlluminantAndIndex.x.Illuminant.ConvertToIlluminantEnum();
                // Observer and illuminant must both match after conversion. The first matching
                // condition wins, and -1 means no match.
                if (observationConditionItem.Observer == observerEnum && observationConditionItem.Illuminant == illuminantEnum)
                {
                    // For a user illuminant the GUID must match too, so two USER conditions with
                    // different GUIDs get different indexes.
                    if (illuminantEnum == IlluminantEnum.USER)
                    {
                        // The GUID is looked up by the condition of the configured entry.
                        if (observationConditionItem.UserIlluminant.GUID == _userIlluminantList[sensorObserverIlluminantAndIndex.x.Condition])
                        {
                            return sensorObserverIlluminantAndIndex.i;
                        }
                    }
                    else
                    {
                        return sensorObserverIlluminantAndIndex.i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// NormTolerance fills only the upper fields, and UpperLowerTolerance fills both. Any other
        /// tolerance type leaves all four fields at their defaults. An enable is 1 only when the
        /// group is judgeable and the limit itself is enabled.
        /// </summary>
        private CMMISDK_ToleranceData GetToleranceData(bool groupJudgeable, ListItemCode listItemCode, ITolerance tolerance)
        {
            var r = new CMMISDK_ToleranceData();
            if (tolerance is NormTolerance)
            {
                var normTolerance = (NormTolerance)tolerance;
                r.upper_enable = GetToleranceEnabled(groupJudgeable ? normTolerance.Distance.Enabled : false);
                r.upper_value = GetToleranceValue(listItemCode, normTolerance.Distance.Value);
            }
            else if (tolerance is UpperLowerTolerance)
            {
                var upperLowerTolerance = (UpperLowerTolerance)tolerance;
                var lower = upperLowerTolerance.Lower;
                r.lower_enable = GetToleranceEnabled(groupJudgeable ? lower.Enabled : false);
                r.lower_value = GetToleranceValue(listItemCode, lower.Value);
                var upper = upperLowerTolerance.Upper;
                r.upper_enable = GetToleranceEnabled(groupJudgeable ? upper.Enabled : false);
                r.upper_value = GetToleranceValue(listItemCode, upper.Value);
            }
            return r;
        }

        /// <summary>
        /// Values are shifted by Prorate, then multiplied by 100 in decimal and truncated toward
        /// zero: 1.234 gives 123 and -0.567 gives -56. A NaN, or a result beyond the int range,
        /// throws OverflowException in the decimal conversions.
        /// </summary>
        private int GetToleranceValue(ListItemCode listItemCode, double value)
        {
            int i = 0;

            value = Prorate(listItemCode, value);

            decimal d = (decimal)value;
            i = (int)(d * 100);

            return i;
        }

        /// <summary>
        /// Only strength-type codes are shifted; every other code passes its value through
        /// unchanged.
        /// </summary>
        private double Prorate(ListItemCode listItemCode, double value)
        {
            switch (listItemCode)
            {
                case ListItemCode.PseudoStrength_X:
                case ListItemCode.PseudoStrength_Y:
                case ListItemCode.PseudoStrength_Z:
                case ListItemCode.PseudoStrength:
                case ListItemCode.Strength_X:
                case ListItemCode.Strength_Y:
                case ListItemCode.Strength_Z:
                case ListItemCode.KS_Strength_User:
                case ListItemCode.KS_Strength_Apparent:
                case ListItemCode.Strength:
                    // Strength values are sent relative to 100. The subtraction is done in
                    // decimal, so 100.1 gives exactly 0.1 and then 10, where double arithmetic
                    // would give 0.0999... and truncate to 9.
                    value = (double)(new decimal(value) - new decimal(100));
                    break;
                default:
                    break;
            }
            return value;
        }

        private int GetToleranceEnabled(bool enabled)
        {
            return enabled ? 1 : 0;
        }

        /// <summary>
        /// Gloss components map to DATATYPE_GLOSS first. Otherwise only the property matching the
        /// target's trait type is read: specular component for None, backing for Opacity, UV
        /// condition for UvSettings. Anything unresolved falls back to DATATYPE_SPEC.
        /// </summary>
        private _CMMISDK_DataType GetDataType(IMeasuredDataComponent component)
        {
            var groupTrait = (_target as Sample).Data.Traits.Type;
            SpecularComponent specularComponent = null;
            Geometry geometry = null;
            UvCondition uvCondition = null;
            OpacityBacking opacityBacking = null;

            if (component is IPhysicalPropertyMeasurement)
            {
                return _CMMISDK_DataType.DATATYPE_GLOSS;
            }
            if (groupTrait == GroupTraitType.None && component.HasProperty(PropertyCode.SpecularComponent))
            {
                specularComponent = component.Property(PropertyCode.SpecularComponent) as SpecularComponent;
            }
            else if (groupTrait == GroupTraitType.Opacity && component.HasProperty(PropertyCode.OpacityBacking))
            {
                opacityBacking = component.Property(PropertyCode.OpacityBacking) as OpacityBacking;
            }
            else if (groupTrait == GroupTraitType.UvSettings && component.HasProperty(PropertyCode.UVCondition))
            {
                uvCondition = component.Property(PropertyCode.UVCondition) as UvCondition;
            }

            // Opacity backing decides first, then the UV condition, then the specular component.
            if (opacityBacking?.Value == OpacityBackingEnum.WhiteBack)
            {
                return _CMMISDK_DataType.DATATYPE_BACKWHITE;
            }
            if (opacityBacking?.Value == OpacityBackingEnum.BlackBack)
            {
                return _CMMISDK_DataType.DATATYPE_BACKBLACK;
            }

            // Every Full variant maps to UVFULL and every Cut variant to UVCUT. Other UV values
            // fall through to the next checks.
            switch (uvCondition?.Value)
            {
                case UvConditionEnum.Full:
                case UvConditionEnum.FullN:
                case UvConditionEnum.FullL:
                    return _CMMISDK_DataType.DATATYPE_UVFULL;
                case UvConditionEnum.Cut400:
                case UvConditionEnum.Cut420:
                case UvConditionEnum.Cut400N:
                case UvConditionEnum.Cut400L:
                case UvConditionEnum.Cut420N:
                case UvConditionEnum.Cut420L:
                case UvConditionEnum.Cut:
                    return _CMMISDK_DataType.DATATYPE_UVCUT;
            }

            switch (specularComponent?.Value)
            {
                case SpecularComponentEnum.SCI:
                    return _CMMISDK_DataType.DATATYPE_SPEC;
                case SpecularComponentEnum.SCE:
                    return _CMMISDK_DataType.DATATYPE_SCE;
            }
            switch (geometry?.Value)
            {
                case GeometryEnum.Geo_45_15as_Right:
                    return _CMMISDK_DataType.DATATYPE_R_ANGLE_15;
                case GeometryEnum.Geo_45_25as_Right:
                    return _CMMISDK_DataType.DATATYPE_R_ANGLE_25;
                case GeometryEnum.Geo_45_45as_Right:
                    return _CMMISDK_DataType.DATATYPE_R_ANGLE_45;
            }
            return _CMMISDK_DataType.DATATYPE_SPEC;
        }

        private _CMMISDK_MeasType GetPropertyMeasType(MeasuredData measuredData)
        {
            return _CMMISDK_MeasType.MEASTYPE_NONE;
        }

        private _CMMISDK_MeasMode GetPropertyMeasMode(MeasuredData measuredData)
        {
            // Checks run in order. Opacity data is MEASMODE_OPACITY even with gloss. Spectra plus
            // physical properties give COLORANDGLOSS only with the gloss capability, and COLORONLY
            // otherwise. Spectra alone or colours alone give COLORONLY, and physical properties
            // alone give GLOSSONLY. Empty data stays MEASMODE_NONE.
            var measMode = _CMMISDK_MeasMode.MEASMODE_NONE;
            if (IsOpacity(measuredData))
            {
                measMode = _CMMISDK_MeasMode.MEASMODE_OPACITY;
            }
            else if (measuredData.Spectrums.Any() && measuredData.PhysicalProperties.Any())
            {
                if (HasCapabilityOfGlossCal())
                {
                    measMode = _CMMISDK_MeasMode.MEASMODE_COLORANDGLOSS;
                }
                else
                {
                    measMode = _CMMISDK_MeasMode.MEASMODE_COLORONLY;
                }
            }
            else if (measuredData.Spectrums.Any())
            {
                measMode = _CMMISDK_MeasMode.MEASMODE_COLORONLY;
            }
            else if (measuredData.PhysicalProperties.Any())
            {
                measMode = _CMMISDK_MeasMode.MEASMODE_GLOSSONLY;
            }
            else if (measuredData.Colors.Any())
            {
                measMode = _CMMISDK_MeasMode.MEASMODE_COLORONLY;
            }

            return measMode;
        }

        private _CMMISDK_MeasArea GetPropertyMeasArea(MeasuredData measuredData)
        {
            _CMMISDK_MeasArea measArea = _CMMISDK_MeasArea.AREA_NONE;
            // Only the first bank with a measurement area decides. Data without one stays
            // AREA_NONE.
            var results = GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea);
            if (results.Any())
            {
                var measurementArea = results.First();
                switch (measurementArea.Value)
                {
                    case MeasurementAreaEnum.SAV_1_3mm:
                    case MeasurementAreaEnum.SAV_3mm:
                    case MeasurementAreaEnum.SAV_3_5mm:
                    case MeasurementAreaEnum.SAV_4mm:
                        measArea = _CMMISDK_MeasArea.AREA_SAV;
                        break;
                    case MeasurementAreaEnum.MAV_8mm:
                    case MeasurementAreaEnum.MAV_10mm:
                    case MeasurementAreaEnum.MAV_10_7mm:
                    case MeasurementAreaEnum.MAV_10_8mm:
                        measArea = _CMMISDK_MeasArea.AREA_MAV;
                        break;
                    case MeasurementAreaEnum.LMAV_16mm:
                        measArea = _CMMISDK_MeasArea.AREA_LMAV;
                        break;
                    case MeasurementAreaEnum.LAV_254mm:
                    case MeasurementAreaEnum.LAV_30mm:
                        measArea = _CMMISDK_MeasArea.AREA_LAV;
                        break;
                    // An unmapped area is logged as a warning and sent as AREA_NONE.
                    default:
                        TheLogger.Warning(string.Format(Resource.FailedToConvertMeasurementArea, measurementArea.ToString()), NameOf.Method);
                        measArea = _CMMISDK_MeasArea.AREA_NONE;
                        break;
                }
            }
            return measArea;
        }

        private int GetPropertyMeasAngle(MeasuredData measuredData)
        {
            // Builds a bit set of the angles present in any bank, whether DP, Left or Right: m15
            // sets 1, 15 sets 2, 25 or ma25 sets 4, 45 sets 8, 75 or ma75 sets 16 and 110 sets 32.
            // Data with 15 and 45 geometries gives 2 | 8 = 10.
            int measAngle = 0;

            var geometries = GetProperties<Geometry>(measuredData, PropertyCode.Geometry);
            if (geometries.Any(x => x == Geometry.Geo_45_m15as_DP || x == Geometry.Geo_45_m15as_Left || x == Geometry.Geo_45_m15as_Right))
            {
                measAngle |= 1;
            }
            if (geometries.Any(x => x == Geometry.Geo_45_15as_DP || x == Geometry.Geo_45_15as_Left || x == Geometry.Geo_45_15as_Right))
            {
                measAngle |= 2;
            }
            if (geometries.Any(x =>
                    x == Geometry.Geo_ma25 ||
                    x == Geometry.Geo_45_25as_DP || x == Geometry.Geo_45_25as_Left || x == Geometry.Geo_45_25as_Right
                    ))
            {
                measAngle |= 4;
            }
            if (geometries.Any(x => x == Geometry.Geo_45_45as_DP || x == Geometry.Geo_45_45as_Left || x == Geometry.Geo_45_45as_Right))
            {
                measAngle |= 8;
            }
            if (geometries.Any(x =>
                x == Geometry.Geo_ma75 ||
                x == Geometry.Geo_45_75as_DP || x == Geometry.Geo_45_75as_Left || x == Geometry.Geo_45_75as_Right
            ))
            {
                measAngle |= 16;
            }
            if (geometries.Any(x => x == Geometry.Geo_45_110as_DP || x == Geometry.Geo_45_110as_Left || x == Geometry.Geo_45_110as_Right))
            {
                measAngle |= 32;
            }
            // When no geometry is recognised, -1 is sent rather than 0.
            if (measAngle == 0)
            {
                measAngle = -1;
            }

            return measAngle;
        }

        private int GetPropertyLightDirection(MeasuredData measuredData)
        {
            // Bit set of light directions across all geometries: Left sets 1, Right sets 2 and DP
            // sets 4. Left plus DP data gives 5, and no match gives 0.
            int lightDirection = 0;

            var geometries = GetProperties<Geometry>(measuredData, PropertyCode.Geometry);
            if (geometries.Any(geometry =>
                    geometry == Geometry.Geo_45_m15as_Left ||
                    geometry == Geometry.Geo_45_15as_Left ||
                    geometry == Geometry.Geo_45_25as_Left ||
                    geometry == Geometry.Geo_45_45as_Left ||
                    geometry == Geometry.Geo_45_75as_Left ||
                    geometry == Geometry.Geo_45_110as_Left
                    ))
            {
                lightDirection |= 1;
            }
            if (geometries.Any(geometry =>
                geometry == Geometry.Geo_45_m15as_DP ||
                geometry == Geometry.Geo_45_15as_DP ||
                geometry == Geometry.Geo_45_25as_DP ||
                geometry == Geometry.Geo_45_45as_DP ||
                geometry == Geometry.Geo_45_75as_DP ||
                geometry == Geometry.Geo_45_110as_DP
                ))
            {
                lightDirection |= 4;
            }

            if (geometries.Any(geometry =>
                    geometry == Geometry.Geo_45_m15as_Right ||
                    geometry == Geometry.Geo_45_15as_Right ||
                    geometry == Geometry.Geo_45_25as_Right ||
                    geometry == Geometry.Geo_45_45as_Right ||
                    geometry == Geometry.Geo_45_75as_Right ||
                    geometry == Geometry.Geo_45_110as_Right
                ))
            {
                lightDirection |= 2;
            }

            if (lightDirection == 0)
            {
                lightDirection = 0;
            }

            return lightDirection;
        }

        private _CMMISDK_SpecularComponent GetPropertySpecularComponent(MeasuredData measuredData)
        {
            _CMMISDK_SpecularComponent specularComponent = _CMMISDK_SpecularComponent.SC_NONE;
            var results = GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent);

            // SCI and SCE both present anywhere in the data give SC_SCIE. One of them alone gives
            // that one, and neither gives SC_NONE.
            if (results.Contains(DradeVio.Welrevel.Libs.Core.Property.SpecularComponent.SCI) && results.Contains(DradeVio.Welrevel.Libs.Core.Property.SpecularComponent.SCE))
            {
                specularComponent = _CMMISDK_SpecularComponent.SC_SCIE;
            }
            else if (results.Contains(DradeVio.Welrevel.Libs.Core.Property.SpecularComponent.SCI))
            {
                specularComponent = _CMMISDK_SpecularComponent.SC_SCI;
            }
            else if (results.Contains(DradeVio.Welrevel.Libs.Core.Property.SpecularComponent.SCE))
            {
                specularComponent = _CMMISDK_SpecularComponent.SC_SCE;
            }
            else
            {
                specularComponent = _CMMISDK_SpecularComponent.SC_NONE;
            }

            return specularComponent;
        }

        private int GetPropertyUv(MeasuredData measuredData)
        {
            int uv = -1;
            var results = GetProperties<UvCondition>(measuredData, PropertyCode.UVCondition).ToArray();
            // The UV settings trait type sends 7 whatever the banks hold. Otherwise the first
            // matching check in this order wins, so data with both Cut400 and Cut420 gives 1.
            // Adjust shares 3 with Cut400N, and plain Cut shares 1 with Cut400.
            if (measuredData.Traits.Type == GroupTraitType.UvSettings)
            {
                uv = 7;
            }
            else if (results.Contains(UvCondition.Full) || results.Contains(UvCondition.FullN) || results.Contains(UvCondition.FullL))
            {
                uv = 0;
            }
            else if (results.Contains(UvCondition.Cut400))
            {
                uv = 1;
            }
            else if (results.Contains(UvCondition.Cut400N) || results.Contains(UvCondition.Adjust))
            {
                uv = 3;
            }
            else if (results.Contains(UvCondition.Cut400L))
            {
                uv = 4;
            }
            else if (results.Contains(UvCondition.Cut420))
            {
                uv = 2;
            }
            else if (results.Contains(UvCondition.Cut420N))
            {
                uv = 5;
            }
            else if (results.Contains(UvCondition.Cut420L))
            {
                uv = 6;
            }
            else if (results.Contains(UvCondition.Cut))
            {
                uv = 1;
            }
            else
            {
                uv = -1;
            }

            return uv;
        }

        private int GetWarningLevel(Target target)
        {
            // A target without tolerances gives 0.
            return GetWarningLevel(target.Tolerances);
        }

        private int GetWarningLevel(BankToleranceCollection collection)
        {
            if (collection == null)
            {
                return 0;
            }
            return collection.WarningLevel;
        }

        private int GetPropertyWarning(MeasuredData measuredData)
        {
            // Warning bits from every bank's device warnings status are OR-ed together; with no
            // status the result is 0.
            int warning = 0;
            foreach (var sdkWarningStatus in GetProperties<DeviceWarningsStatus>(measuredData, PropertyCode.DeviceWarningsStatus).Select(x => CMMISDK_WarningStatus.CreateCMMISDK_WarningStatus(SensorWarningStatus.CreateSensorWarningStatus(x.Value))))
            {
                warning |= sdkWarningStatus.ToWarnings();
            }
            return warning;
        }

        private _CMMISDK_DataAttrAll GetPropertyDataAttrAll(Sample sample)
        {
            // Spectra take precedence over colours. Data with neither is still reported as
            // spectral.
            if (sample.Data.Spectrums.Any())
            {
                return _CMMISDK_DataAttrAll.DATAATTRALL_SPEC;
            }
            if (sample.Data.Colors.Any())
            {
                return _CMMISDK_DataAttrAll.DATAATTRALL_XYZ;
            }

            return _CMMISDK_DataAttrAll.DATAATTRALL_SPEC;
        }

        private byte[] GetUuid(Sample sample)
        {
            // This is the measured data's UUID, not the DataID that the instrument UUID methods
            // read.
            return sample.Data.UUID.AsBytes();
        }
        private int[] GetPropertyDate(Sample sample)
        {
            // Manually entered data uses the sample's creation date, and measured data uses the
            // latest measurement date among its banks. The six ints are year, month, day, hour,
            // minute and second in the value's own offset, with fractions of a second dropped.
            DateTimeOffset? measuredDate = null;

            if (DataAttribute.ManualInput == sample.Data.DataAttribute || DataAttribute.ManualInput_Copy == sample.Data.DataAttribute)
            {
                measuredDate = sample.CreatedDate.Value.Value;
            }
            else
            {
                measuredDate = GetProperties<MeasuredDate>(sample.Data, PropertyCode.MeasurementDate)
                                    .Select(x => x.Value)
                                    .Max().Value;
            }

            var sdkMeasuredDate = measuredDate.Value;
            return new int[]
            {
                sdkMeasuredDate.Year,
                sdkMeasuredDate.Month,
                sdkMeasuredDate.Day,
                sdkMeasuredDate.Hour,
                sdkMeasuredDate.Minute,
                sdkMeasuredDate.Second,
            };
        }

        private byte[] GetPropertyName(Sample sample)
        {
            return ConvertByteArray(sample.Name, 64);
        }

        /// <summary>
        /// The string is encoded as ASCII into a fixed-size buffer padded with zeros. Characters
        /// outside ASCII become '?'. A string longer than the buffer is cut off at its size.
        /// </summary>
        private byte[] ConvertByteArray(string str, int size)
        {
            // A string of 64 or more ASCII characters fills the whole buffer and leaves no
            // terminating zero byte.
            byte[] ret = new byte[size];

            byte[] temp = System.Text.Encoding.ASCII.GetBytes(str ?? string.Empty);

            Array.Copy(temp, ret, Math.Min(temp.Length, size));

            return ret;
        }

        private bool TryCMMISDKObserver(ObserverEnum observer, out _CMMISDK_Observer sdkObserver)
        {
            // On failure the out value is OBS_02; callers check the result first and ignore it.
            sdkObserver = _CMMISDK_Observer.OBS_02;

            var find = _observers.Where(x => x.Item1 == observer).Select(x => x.Item2);
            if (find.Any())
            {
                sdkObserver = find.First();
                return true;
            }

            return false;
        }

        private bool TryCMMISDKIlluminant(IlluminantEnum illuminant, out _CMMISDK_Illuminant sdkIlluminant)
        {
            // On failure the out value is ILL_NONE; BuildTargetDataColor checks the result first
            // and ignores it.
            sdkIlluminant = _CMMISDK_Illuminant.ILL_NONE;

            var find = _illuminants.Where(x => x.Item1 == illuminant).Select(x => x.Item2);
            if (find.Any())
            {
                sdkIlluminant = find.First();
                return true;
            }

            return false;
        }

        private CMMISDK_Uuid GetInstrumentUuid(Sample obj)
        {
            return new CMMISDK_Uuid
            {
                uuid = obj.DataID.AsBytes()
            };
        }

        private bool IsOpacity(MeasuredData measuredData)
        {
            // Null data counts as not opacity, since the null-conditional comparison is then
            // false.
            return measuredData?.Traits.Type == GroupTraitType.Opacity;
        }
        private bool IsUvSettings(MeasuredData measuredData)
        {
            return measuredData?.Traits.Type == GroupTraitType.UvSettings;
        }

        /// <summary>
        /// 有指観測条件の色差条件ビューコレクションの取得
        /// </summary>
        /// <param name="bankTolerance"></param>
        /// <param name="obsIll"></param>
        /// <param name="cmc"></param>
        /// <param name="de94"></param>
        /// <param name="de00"></param>
        /// <param name="de94sp"></param>
        private void TryGetParametricListItem(BankTolerance bankTolerance, int obsIll, out ColorListItem cmc, out ColorListItem de94, out ColorListItem de00, out ColorListItem de94sp)
        {
            // Picks, for one index, the CMC, DE94, DE00 and DE94 special item to send. Each output
            // stays null when its family has no item at that index.
            cmc = null;
            de94 = null;
            de00 = null;
            de94sp = null;

            // Items with an enabled tolerance are preferred. Only when the family has none at this
            // index are its items with disabled or missing tolerances returned. Index 10 selects
            // items without an observation condition instead of calling GetObsIll.
            IEnumerable<ColorListItem> GetColorListItem(Func<ListItemCode, bool> funcArg)
            {
                // 判定条件がありCalcColorListItemに関連するアイテムを返す
                var filtering = bankTolerance.GetJudgeItems.Where(x =>
                {
                    return x is ColorListItem
                        && funcArg((ListItemCode)x.Id)
                        && IsEnabled(bankTolerance.TryGetTolerance(x))
                        && (obsIll == _noObservationConditionItemObsIll ? ((x as ColorListItem).ObservationConditionItem is NoObservationConditionItem) : GetObsIll((x as ColorListItem).ObservationConditionItem) == obsIll)
                        ;
                }).Cast<ColorListItem>();

                // Returns the lazy query, which the caller's Any and Last evaluate again, calling
                // GetObsIll for each item each time.
                if (filtering.Any())
                {
                    return filtering;
                }

                // 判定条件がなくCalcColorListItemに関連するアイテムを返す
                var noneFiltering = bankTolerance.GetJudgeItems.Where(x =>
                {
                    return x is ColorListItem
                        && funcArg((ListItemCode)x.Id)
                        && !IsEnabled(bankTolerance.TryGetTolerance(x))
                        && (obsIll == _noObservationConditionItemObsIll ? ((x as ColorListItem).ObservationConditionItem is NoObservationConditionItem) : GetObsIll((x as ColorListItem).ObservationConditionItem) == obsIll)
                        ;
                }).Cast<ColorListItem>();

                return noneFiltering;
            }

            ColorListItem cmcColorListItem = null;
            ColorListItem de94ColorListItem = null;
            ColorListItem de00ColorListItem = null;
            ColorListItem de94spColorListItem = null;

            {
                var results = GetColorListItem(IsCmc);
                if (results.Any())
                {
                    // The last matching item in GetJudgeItems order wins: of two enabled CMC
                    // items, the second is picked.
                    cmcColorListItem = results.Last();
                }
            }

            {
                var results = GetColorListItem(IsDE94);
                if (results.Any())
                {
                    de94ColorListItem = results.Last();
                }
            }

            {
                var results = GetColorListItem(IsDE00);
                if (results.Any())
                {
                    de00ColorListItem = results.Last();
                }
            }
            {
                var results = GetColorListItem(IsDE94Sp);
                if (results.Any())
                {
                    de94spColorListItem = results.Last();
                }
            }

            cmc = cmcColorListItem;
            de94 = de94ColorListItem;
            de00 = de00ColorListItem;
            de94sp = de94spColorListItem;
        }

        private void TryGetParametricListItem(BankTolerance bankTolerance, out ColorListItem cmc, out ColorListItem de94, out ColorListItem de00, out ColorListItem de94sp)
        {
            // Same selection as the overload above, except that an item qualifies when its
            // condition matches any configured observer/illuminant. One item per family is
            // therefore picked across all indexes.
            cmc = null;
            de94 = null;
            de00 = null;
            de94sp = null;

            IEnumerable<ColorListItem> GetColorListItem(Func<ListItemCode, bool> funcArg)
            {
                // 判定条件があり無指観測条件を判定すべき
                var filtering = bankTolerance.GetJudgeItems.Where(x =>
                {
                    return x is ColorListItem
                        && funcArg((ListItemCode)x.Id)
                        && IsEnabled(bankTolerance.TryGetTolerance(x))
                        && (GetObsIll((x as ColorListItem).ObservationConditionItem) != -1)
                        ;
                }).Cast<ColorListItem>();

                if (filtering.Any())
                {
                    return filtering;
                }

                // 判定条件がなく無指観測条件を判定すべき
                var noneFiltering = bankTolerance.GetJudgeItems.Where(x =>
                {
                    return x is ColorListItem
                        && funcArg((ListItemCode)x.Id)
                        && !IsEnabled(bankTolerance.TryGetTolerance(x))
                        && (GetObsIll((x as ColorListItem).ObservationConditionItem) != -1)
                        ;
                }).Cast<ColorListItem>();

                return noneFiltering;
            }

            ColorListItem cmcColorListItem = null;
            ColorListItem de94ColorListItem = null;
            ColorListItem de00ColorListItem = null;
            ColorListItem de94spColorListItem = null;

            {
                var results = GetColorListItem(IsCmc);
                if (results.Any())
                {
                    cmcColorListItem = results.Last();
                }
            }

            {
                var results = GetColorListItem(IsDE94);
                if (results.Any())
                {
                    de94ColorListItem = results.Last();
                }
            }

            {
                var results = GetColorListItem(IsDE00);
                if (results.Any())
                {
                    de00ColorListItem = results.Last();
                }
            }
            {
                var results = GetColorListItem(IsDE94Sp);
                if (results.Any())
                {
                    de94spColorListItem = results.Last();
                }
            }

            cmc = cmcColorListItem;
            de94 = de94ColorListItem;
            de00 = de00ColorListItem;
            de94sp = de94spColorListItem;
        }

        // 判定条件が有効かどうか
        private bool IsEnabled(ITolerance tolerance)
        {
            // A null or unknown tolerance counts as disabled. An upper/lower tolerance is enabled
            // when either bound is.
            if (tolerance is NormTolerance neTolerance)
            {
                return neTolerance.Distance.Enabled;
            }
            if (tolerance is UpperLowerTolerance upperLowerTolerance)
            {
                return upperLowerTolerance.Upper.Enabled || upperLowerTolerance.Lower.Enabled;
            }
            return false;
        }

        private bool IsCmc(ListItemCode listItemCode)
        {
            // Each family test covers the total delta E code and its L, C and H components, except
            // DE94 special, which is a single code.
            return listItemCode == ListItemCode.CMC_lc || listItemCode == ListItemCode.Diff_L_CMC || listItemCode == ListItemCode.Diff_C_CMC || listItemCode == ListItemCode.Diff_H_CMC;
        }
        private bool IsDE94(ListItemCode listItemCode)
        {
            return listItemCode == ListItemCode.Delta_E94 || listItemCode == ListItemCode.Diff_E94_L || listItemCode == ListItemCode.Diff_E94_C || listItemCode == ListItemCode.Diff_E94_H;
        }
        private bool IsDE00(ListItemCode listItemCode)
        {
            return listItemCode == ListItemCode.Delta_E00 || listItemCode == ListItemCode.Diff_E00_L || listItemCode == ListItemCode.Diff_E00_C || listItemCode == ListItemCode.Diff_E00_H;
        }
        private bool IsDE94Sp(ListItemCode listItemCode)
        {
            return listItemCode == ListItemCode.Delta_E1994_Special;
        }
    }
}
