/*
 * Holds one measurement result: sample spectra and color banks, physical and colorimetric results,
 * optional no-sample backing readings, and keyed properties. The constructor sends the raw spectra
 * and XYZ colors through BankSorter, which yields the trait index and the bank list. Typed
 * spectrum and color views are then filtered out of that list, and the warning flag and data
 * attribute are derived from them. FromDTO rebuilds an instance from a versioned DTO by flattening
 * color banks back into XYZ values. ToDTO always writes version 3. Lookups by trait, index or
 * observation condition return either spectra or XYZ values, whichever the data holds.
 */
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Measured data of CM-Developer.
    /// </summary>
    public partial class MeasuredData
    {
        /// <summary>
        /// Identity of this measurement; ToDTO writes it back through its own ToDTO.
        /// </summary>
        private readonly MeasuredDataUUID _uuid;
        private readonly DataAttribute _attribute;

        /// <summary>
        /// Trait collection from the same BankSorter result as _traitsToIndex and _banks, so the
        /// three stay consistent with each other.
        /// </summary>
        private readonly GroupTraitCollection _traits;
        /// <summary>
        /// Maps each trait to a position in _banks; TryGetBank and TryGetIndexFromTraits use it, so
        /// its indices are valid only for the _banks list produced alongside it.
        /// </summary>
        private readonly Dictionary<GroupTrait, int> _traitsToIndex;

        /// <summary>
        /// Every bank produced by BankSorter for the sample data; _spectrums and _colors are typed
        /// subsets of this list.
        /// </summary>
        private readonly List<IBank> _banks;
        private readonly PhysicalPropertiesCollection _physicals;

        private readonly SpectrumCollection _spectrums;
        private readonly ColorBankCollection _colors;

        private readonly ColorimetricCollection _colorimetrics;

        /// <summary>
        /// Backing readings are sorted by their own GenerateBanks call, and only their banks are
        /// kept; their traits cannot be looked up through _traitsToIndex.
        /// </summary>
        private readonly SpectrumCollection _noSampleBackingSpectrums;
        private readonly ColorBankCollection _noSampleBackingColors;

        /// <summary>
        /// Keyed by each property's own ID; exposed read-only through Properties.
        /// </summary>
        private readonly Dictionary<PropertyCode, IProperty> _properties;

        /// <summary>
        /// 警告状態で測定したかを格納するフラグ.
        /// </summary>
        private bool _hasWarning;

        #region //生成に関する処理

        /// <summary>
        /// Passes GroupTraitType.None as the hint, so every caller of this overload builds through
        /// the private constructor below.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
                IEnumerable<Spectrum> spectrum, IEnumerable<ColorXYZ> colors, IEnumerable<IPhysicalPropertyMeasurement> physicals,
                IEnumerable<Spectrum> noSampleBackingSpectrumData, IEnumerable<ColorXYZ> noSampleBackingColorData, IEnumerable<Colorimetric> colorimetric)
        : this(uuid, properties, spectrum, colors, physicals, noSampleBackingSpectrumData, noSampleBackingColorData, colorimetric, GroupTraitType.None)
        {
        }

        /// <summary>
        /// Field order matters here: CheckWarning reads _spectrums, _colors, _physicals and
        /// _colorimetrics, so all four must be assigned before it runs.
        /// </summary>
        private MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<Spectrum> spectrum, IEnumerable<ColorXYZ> colors, IEnumerable<IPhysicalPropertyMeasurement> physicals,
            IEnumerable<Spectrum> noSampleBackingSpectrumData, IEnumerable<ColorXYZ> noSampleBackingColorData, IEnumerable<Colorimetric> colorimetrics,
            GroupTraitType hint)
        {

            _uuid = uuid;
            // Copies the caller's dictionary, so later changes to the argument do not reach this
            // instance.
            _properties = new Dictionary<PropertyCode, IProperty>(properties);

            // One sorter instance serves both the sample data and the no-sample backing data.
            BankSorter builder = new BankSorter();

            // Returns a tuple of traits, the trait-to-index map and the bank list, consumed below
            // as Item1, Item2 and Item3.
            var sortResult = builder.GenerateBanks(spectrum, colors, PropertyCode.Null);

            _traits = sortResult.Item1;
            _traitsToIndex = sortResult.Item2;
            _banks = sortResult.Item3;

            // Spectrum and color views are filtered by runtime type from the same bank list, so
            // each keeps the relative order the sorter gave the banks.
            _spectrums = new SpectrumCollection(_banks.OfType<Spectrum>());

            _colors = new ColorBankCollection(_banks.OfType<ColorBank>());

            _physicals = new PhysicalPropertiesCollection(physicals);

            _colorimetrics = new ColorimetricCollection(colorimetrics);

            // Runs before the backing collections are built, so backing readings never affect
            // HasWarning.
            CheckWarning();

            //無試料ベースデータ用
            var noSampleBackingSortResult = builder.GenerateBanks(noSampleBackingSpectrumData, noSampleBackingColorData, PropertyCode.Null);

            // The backing result's trait tuple items are discarded; only its banks are split into
            // spectra and color banks.
            _noSampleBackingSpectrums = new SpectrumCollection(noSampleBackingSortResult.Item3.OfType<Spectrum>());

            _noSampleBackingColors = new ColorBankCollection(noSampleBackingSortResult.Item3.OfType<ColorBank>());

            // The attribute comes from the first spectrum when any exist, otherwise from the first
            // color bank; with neither, _attribute is left at its default value.
            if (HasSpectrumData())
            {
                _attribute = Spectrums[0].Attribute;
            }
            else if (HasColorBankData())
            {
                _attribute = Colors[0].Attribute;

            }
        }
        #endregion

        #region //Getter,Setter
        /// <summary>
        /// This MeasuredData UUID.
        /// </summary>
        public MeasuredDataUUID UUID { get { return _uuid; } }

        /// <summary>
        /// Gets data attribute.
        /// </summary>
        public DataAttribute DataAttribute { get { return _attribute; } }

        /// <summary>
        /// Gets spectrums.
        /// </summary>
        public SpectrumCollection Spectrums { get { return _spectrums; } }

        /// <summary>
        /// Gets colors.
        /// </summary>
        public ColorBankCollection Colors { get { return _colors; } }

        /// <summary>
        /// Gets physical data.
        /// </summary>
        public PhysicalPropertiesCollection PhysicalProperties { get { return _physicals; } }

        /// <summary>
        /// Gets colorimetrics.
        /// </summary>
        public ColorimetricCollection Colorimetrics { get { return _colorimetrics; } }

        /// <summary>
        /// Gets no sample backing spectrums.
        /// </summary>
        public SpectrumCollection NoSampleBackingSpectrums { get { return _noSampleBackingSpectrums; } }

        /// <summary>
        /// Gets no sample backing colors.
        /// </summary>
        public ColorBankCollection NoSampleBackingColors { get { return _noSampleBackingColors; } }

        /// <summary>
        /// Gets traits.
        /// </summary>
        public GroupTraitCollection Traits { get { return _traits; } }

        /// <summary>
        /// Gets banks.
        /// </summary>
        public IReadOnlyList<IBank> Banks { get { return _banks; } }

        /// <summary>
        /// Gets properties.
        /// </summary>
        public IReadOnlyDictionary<PropertyCode, IProperty> Properties { get { return _properties; } }

        /// <summary>
        /// 警告状態のデータとして計測したか否か。.
        /// </summary>
        public bool HasWarning
        {
            get { return _hasWarning; }
            private set { _hasWarning = value; }
        }
        #endregion

        #region //DTOからの生成処理。
        /// <summary>
        /// Dispatches on dto.Version; a null DTO raises the same unsupported-version exception as a
        /// version/type mismatch in the helpers.
        /// </summary>
        public static MeasuredData FromDTO(IMeasuredDataDTO dto)
        {

            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(IDString.Core.Message.MeasuredData.UNSUPPORTED_DTO_VERSION, "");
            }

            // Version 1 carries no backing or colorimetric data, while versions 2 and 3 differ
            // only in how properties are stored.
            switch (dto.Version)
            {
                case (1):
                    return FromDTO_V1(dto);

                case (2):
                    return FromDTO_V2(dto);

                case (3):
                    return FromDTO_V3(dto);

                // Any version other than 1, 2 or 3 ends here with NotImplementedException rather
                // than InvalidReadDataApplicationException.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reads a version 1 DTO, which has UUID, spectra, colors, physicals and a property
        /// dictionary only.
        /// </summary>
        private static MeasuredData FromDTO_V1(IMeasuredDataDTO dto)
        {

            // The cast result is used only after the type check below confirms it, so a DTO whose
            // Version says 1 but whose runtime type differs is rejected.
            MeasuredDataDTO_V1 DTOv1 = dto as MeasuredDataDTO_V1;
            if (!(dto is MeasuredDataDTO_V1))
            {
                throw new InvalidReadDataApplicationException(IDString.Core.Message.MeasuredData.UNSUPPORTED_DTO_VERSION, "");
            }

            var uuid = MeasuredDataUUID.FromDTO(DTOv1.UUID);
            var spectrums = SpectrumCollection.FromDTO(DTOv1.Spectrums);
            var colors = ColorBankCollection.FromDTO(DTOv1.Colors);
            var physicals = PhysicalPropertiesCollection.FromDTO(DTOv1.PhysicalProperties);

            Dictionary<PropertyCode, IProperty> properties = new Dictionary<PropertyCode, IProperty>();

            // The DTO's dictionary key is ignored; each property is re-keyed by the ID of the
            // model rebuilt from it, and Dictionary.Add throws if two entries yield the same ID.
            foreach (KeyValuePair<PropertyCode, IPropertyDTO> d in DTOv1.Properties)
            {
                IProperty p = IPropertyModelerFromDTO.FromDTO(d.Value);
                properties.Add(p.ID, p);
            }

            // Color banks are flattened into their individual XYZ values so the constructor can
            // regroup them through BankSorter instead of reusing the stored grouping.
            IEnumerable<ColorXYZ> c_params = colors.SelectMany<ColorBank, ColorXYZ>(b => b);

            // Passes only the five collections a version 1 DTO carries.
            return new MeasuredData(uuid, properties, spectrums, c_params, physicals);
        }

        /// <summary>
        /// Reads a version 2 DTO, which adds no-sample backing spectra and colors and colorimetric
        /// results to the version 1 content.
        /// </summary>
        private static MeasuredData FromDTO_V2(IMeasuredDataDTO dto)
        {
            MeasuredDataDTO_V2 DTOv2 = dto as MeasuredDataDTO_V2;
            if (!(dto is MeasuredDataDTO_V2))
            {
                throw new InvalidReadDataApplicationException(IDString.Core.Message.MeasuredData.UNSUPPORTED_DTO_VERSION, "");
            }

            var uuid = MeasuredDataUUID.FromDTO(DTOv2.UUID);
            var spectrums = SpectrumCollection.FromDTO(DTOv2.Spectrums);
            var colors = ColorBankCollection.FromDTO(DTOv2.Colors);
            var physicals = PhysicalPropertiesCollection.FromDTO(DTOv2.PhysicalProperties);
            var noSampleBackingSpectrums = SpectrumCollection.FromDTO(DTOv2.NoSampleBackingSpectrums);
            var noSampleBackingColors = ColorBankCollection.FromDTO(DTOv2.NoSampleBackingColors);
            var colorimetrics = ColorimetricCollection.FromDTO(DTOv2.Colorimetrics);

            Dictionary<PropertyCode, IProperty> properties = new Dictionary<PropertyCode, IProperty>();
            foreach (KeyValuePair<PropertyCode, IPropertyDTO> d in DTOv2.Properties)
            {
                IProperty p = IPropertyModelerFromDTO.FromDTO(d.Value);
                properties.Add(p.ID, p);
            }

            // Both sample and backing color banks are flattened to XYZ values, since the
            // constructor regroups each set separately.
            IEnumerable<ColorXYZ> c_params = colors.SelectMany<ColorBank, ColorXYZ>(b => b);
            IEnumerable<ColorXYZ> noSampleBackingColor_params = noSampleBackingColors.SelectMany<ColorBank, ColorXYZ>(b => b);

            return new MeasuredData(uuid, properties, spectrums, c_params, physicals, noSampleBackingSpectrums
            , noSampleBackingColor_params, colorimetrics);
        }

        /// <summary>
        /// Reads a version 3 DTO, the format ToDTO writes, so a ToDTO/FromDTO round trip passes
        /// through here.
        /// </summary>
        private static MeasuredData FromDTO_V3(IMeasuredDataDTO dto)
        {

            MeasuredDataDTO_V3 DTOv3 = dto as MeasuredDataDTO_V3;
            if (!(dto is MeasuredDataDTO_V3))
            {
                throw new InvalidReadDataApplicationException(IDString.Core.Message.MeasuredData.UNSUPPORTED_DTO_VERSION, "");
            }

            var uuid = MeasuredDataUUID.FromDTO(DTOv3.UUID);
            var spectrums = SpectrumCollection.FromDTO(DTOv3.Spectrums);
            var colors = ColorBankCollection.FromDTO(DTOv3.Colors);
            var physicals = PhysicalPropertiesCollection.FromDTO(DTOv3.PhysicalProperties);
            var noSampleBackingSpectrums = SpectrumCollection.FromDTO(DTOv3.NoSampleBackingSpectrums);
            var noSampleBackingColors = ColorBankCollection.FromDTO(DTOv3.NoSampleBackingColors);
            var colorimetrics = ColorimetricCollection.FromDTO(DTOv3.Colorimetrics);

            Dictionary<PropertyCode, IProperty> properties = new Dictionary<PropertyCode, IProperty>();
            // Version 3 stores properties as a list of wrapper objects instead of a dictionary,
            // and each wrapper's Property member holds the actual DTO.
            foreach (SpectrumPropertiesDTO_V1 d in DTOv3.Properties)
            {
                IProperty p = IPropertyModelerFromDTO.FromDTO(d.Property);
                // A property whose DTO cannot be turned into a model is dropped rather than
                // failing the whole load.
                if (p == null)
                {
                    continue;
                }

                properties.Add(p.ID, p);
            }

            IEnumerable<ColorXYZ> c_params = colors.SelectMany<ColorBank, ColorXYZ>(b => b);
            IEnumerable<ColorXYZ> noSampleBackingColor_params = noSampleBackingColors.SelectMany<ColorBank, ColorXYZ>(b => b);

            return new MeasuredData(uuid, properties, spectrums, c_params, physicals, noSampleBackingSpectrums
            , noSampleBackingColor_params, colorimetrics);
        }
        #endregion

        #region //ラッパー

        /// <summary>
        /// Return is  has property.
        /// </summary>
        /// <param name="code">Id of property.</param>
        /// <returns>has property</returns>
        public bool HasProperty(PropertyCode code)
        {
            return _properties.ContainsKey(code);
        }

        /// <summary>
        /// Return property mode.
        /// </summary>
        /// <param name="code">Id of property.</param>
        /// <returns>IProperty</returns>
        public IProperty Property(PropertyCode code)
        {
            // Asserts that the code is present before indexing, so a missing property is reported
            // through WelrevelAssert with the parameter name rather than only through the
            // dictionary lookup.
            WelrevelAssert.Assert(HasProperty(code), IDString.Core.Message.Common.NULL_REFERENCE_param, IDString.Core.Function.MeasuredData.Property.Param_Name_0);
            return _properties[code];
        }

        /// <summary>
        /// コードからプロパティの取得を試み、ない場合は指定された値を返す。
        /// </summary>
        /// <param name="code">Id of property.</param>
        /// <param name="defaultValue">指定されたコードと値が存在しない場合に返却される値</param>
        /// <returns>IProperty</returns>
        public IProperty GetPropertyOrDefault(PropertyCode code, IProperty defaultValue)
        {
            // Returns the stored property when the code exists; otherwise defaultValue is returned
            // unchanged, and it may be null.
            IProperty ret = null;

            if (!_properties.TryGetValue(code, out ret))
            {
                return defaultValue;
            }
            else
            {
                return ret;
            }
        }
        #endregion

        #region IDTOgenarator
        /// <summary>
        /// MeasuredDataをDTOに変換する。
        /// </summary>
        /// <returns>DTOに変換されたMeasuredData</returns>
        public IMeasuredDataDTO ToDTO()
        {
            // Each property is wrapped in a SpectrumPropertiesDTO_V1 so that the list matches the
            // version 3 format FromDTO_V3 reads back.
            List<SpectrumPropertiesDTO_V1> propertyDTOList = new List<SpectrumPropertiesDTO_V1>();
            foreach (var property in this.Properties)
            {
                SpectrumPropertiesDTO_V1 propertyDTO = new SpectrumPropertiesDTO_V1();
                IPropertyDTO dto = (IPropertyDTO)property.Value.ToIPropertyDTO();
                propertyDTO.Property = dto;
                propertyDTOList.Add(propertyDTO);
            }

            // Always produces a version 3 DTO, whatever version this instance was loaded from.
            return new MeasuredDataDTO_V3(this._uuid.ToDTO(), propertyDTOList, this._spectrums.ToDTO(), this._colors.ToDTO(),
                                        this._noSampleBackingSpectrums.ToDTO(), this._noSampleBackingColors.ToDTO(), this._physicals.ToDTO(), this._colorimetrics.ToDTO());
        }
        #endregion IDTOgenarator

        #region //独自メソッド

        /// <summary>
        /// グルーピングに関わるメソッド.
        /// 指定されたトレイトのバンクを取得し、見つからない場合はnullを返す.
        /// </summary>
        /// <param name="t">GroupTrait</param>
        /// <returns>IBank</returns>
        public IBank TryGetBank(GroupTrait t)
        {
            // Resolves the trait to an index through _traitsToIndex and then reads _banks at that
            // index; an unknown trait gives null.
            int i;

            if (TryGetIndexFromTraits(t, out i))
            {
                return _banks[i];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// グルーピングに関わるメソッド.
        /// </summary>
        /// <param name="t">グルーピングトレイト.</param>
        /// <returns>指定された条件が設定されたバンク.</returns>
        public IBank Bank(GroupTrait t)
        {
            // Throwing variant of TryGetBank: an unknown trait raises ArgumentException instead of
            // returning null.
            IBank b = TryGetBank(t);
            if (b == null)
            {
                throw new ArgumentException();
            }

            return b;
        }

        /// <summary>
        /// Check exists bank.
        /// </summary>
        /// <param name="t">トレイト</param>
        /// <param name="i">インデックス</param>
        /// <returns>Found bank</returns>
        public bool TryGetIndexFromTraits(GroupTrait t, out int i)
        {
            // Exposes the raw bank position, which is valid for the Banks list only.
            return _traitsToIndex.TryGetValue(t, out i);
        }

        /// <summary>
        /// Gets Calculable Data.
        /// </summary>
        /// <param name="index">Data index.</param>
        /// <param name="observationConditionItem">Observation Condition Item.</param>
        /// <returns>Calculable Data.</returns>
        public ICalculableData GetCalculableData(int index, ObservationConditionItem observationConditionItem)
        {
            // Spectra take priority: when any exist, the observation condition is not consulted
            // and may be null.
            if (HasSpectrumData())
            {
                // With three spectra, index 3 fails this check and throws, while index 2 returns
                // the third spectrum.
                if (Spectrums.Count <= index)
                {
                    throw new CalculationNotAvailableApplicationException(IDString.Core.Message.MeasuredData.CalculationNotAvailable, "");
                }

                return Spectrums[index];
            }

            // Without spectra, the color path needs an observation condition to choose which
            // stored XYZ value to return.
            if (observationConditionItem == null)
            {
                throw new ArgumentException(IDString.Core.Message.MeasuredData.ObservationConditionItemRequired);
            }

            // A user illuminant is identified by its GUID, and an empty string is passed when the
            // condition has none.
            string ID = observationConditionItem.UserIlluminant != null ? observationConditionItem.UserIlluminant.GUID : string.Empty;

            if (Colors.Count <= index)
            {
                throw new CalculationNotAvailableApplicationException(IDString.Core.Message.MeasuredData.CalculationNotAvailable, "");
            }

            // The color bank at the index must contain an XYZ value for this observer, illuminant
            // and ID, otherwise CouldNotFindObject is thrown.
            if (!Colors[index].TryGetXYZ(observationConditionItem.Observer, observationConditionItem.Illuminant, ID, out ColorXYZ xyz))
            {
                throw new CalculationNotAvailableApplicationException(IDString.Core.Message.MeasuredData.CouldNotFindObject, "");
            }

            return xyz;
        }

        /// <summary>
        /// Current measurement result return.
        /// </summary>
        /// <param name="observationConditionItem">観察条件.</param>
        /// <returns>計算可能な測定結果.</returns>
        public IReadOnlyList<ICalculableData> GetCalculableDataList(ObservationConditionItem observationConditionItem)
        {
            // When spectra exist, every spectrum is returned and the observation condition is
            // ignored.
            if (HasSpectrumData())
            {
                return Spectrums.ToCalculableDataList();
            }

            if (observationConditionItem == null)
            {
                throw new ArgumentException(IDString.Core.Message.MeasuredData.ObservationConditionItemRequired);
            }

            List<ICalculableData> ret = new List<ICalculableData>();

            string ID = observationConditionItem.UserIlluminant != null ? observationConditionItem.UserIlluminant.GUID : string.Empty;

            // One XYZ value per color bank, in collection order; a single bank without a matching
            // value fails the whole list.
            foreach (ColorBank color in Colors)
            {
                if (!color.TryGetXYZ(observationConditionItem.Observer, observationConditionItem.Illuminant, ID, out ColorXYZ xyz))
                {
                    throw new CalculationNotAvailableApplicationException(IDString.Core.Message.MeasuredData.CouldNotFindObject, "");
                }

                ret.Add(xyz);
            }

            return ret;
        }

        /// <summary>
        /// Builds the list used for haze calculation by joining sample data with no-sample backing
        /// data. When both spectrum sets exist, spectra are used; in every other case the color
        /// path runs, even when sample spectra exist but backing spectra do not.
        /// </summary>
        public IReadOnlyList<ICalculableData> GetHazeCalculableDataList(ObservationConditionItem observationConditionItem)
        {
            if (HasSpectrumData() && HasNoSampleBackingSpectrumData())
            {
                var test = Spectrums.ToCalculableDataList();
                var backing = NoSampleBackingSpectrums.ToCalculableDataList();
                // Sample entries come first, then backing entries; two sample and two backing
                // spectra give four items, with sample data at 0–1 and backing data at 2–3.
                return test.Concat(backing).ToList();
            }

            if (observationConditionItem == null)
            {
                throw new ArgumentException(IDString.Core.Message.MeasuredData.ObservationConditionItemRequired);
            }

            List<ICalculableData> ret = new List<ICalculableData>();

            string ID = observationConditionItem.UserIlluminant != null ? observationConditionItem.UserIlluminant.GUID : string.Empty;

            foreach (ColorBank color in Colors)
            {
                if (!color.TryGetXYZ(observationConditionItem.Observer, observationConditionItem.Illuminant, ID, out ColorXYZ xyz))
                {
                    throw new CalculationNotAvailableApplicationException(IDString.Core.Message.MeasuredData.CouldNotFindObject, "");
                }

                ret.Add(xyz);
            }

            // Backing XYZ values are appended after all sample values, keeping the same
            // sample-then-backing order as the spectrum path.
            foreach (ColorBank color in NoSampleBackingColors)
            {
                if (!color.TryGetXYZ(observationConditionItem.Observer, observationConditionItem.Illuminant, ID, out ColorXYZ xyz))
                {
                    throw new CalculationNotAvailableApplicationException(IDString.Core.Message.MeasuredData.CouldNotFindObject, "");
                }

                ret.Add(xyz);
            }

            return ret;
        }

        /// <summary>
        /// スペクトル測定データがあるか問い合わせをします.
        /// </summary>
        /// <returns>スペクトル測定データを保有している場合<c>true</c>.</returns>
        public bool HasSpectrumData()
        {
            return Spectrums.Count > 0;
        }

        /// <summary>
        /// 色測定データがあるか問い合わせをします.
        /// </summary>
        /// <returns>色データを保有している場合<c>true</c>.</returns>
        public bool HasColorBankData()
        {
            return Colors.Count > 0;
        }

        /// <summary>
        /// 無試料ベースのスペクトル測定データを確認します.
        /// </summary>
        /// <returns>無試料ベースのスペクトル測定データを保有している場合<c>true</c>.</returns>
        public bool HasNoSampleBackingSpectrumData()
        {
            return NoSampleBackingSpectrums.Count > 0;
        }

        /// <summary>
        /// 無試料ベースの色測定を確認します.
        /// </summary>
        /// <returns>無試料ベースの色測定を保有している場合<c>true</c>.</returns>
        public bool HasNoSampleBackingColorBankData()
        {
            return NoSampleBackingColors.Count > 0;
        }

        /// <summary>
        /// 光沢、テクスチャー測定のデータがあるか問い合わせをします.
        /// </summary>
        /// <returns>光沢測定データを保有している場合<c>true</c>.</returns>
        public bool HasPhysicalData()
        {
            return PhysicalProperties.Count > 0;
        }

        /// <summary>
        /// カラーグロス測定データを取得する.
        /// </summary>
        /// <returns>カラーグロスデータコレクション.</returns>
        public IEnumerable<ColorGloss> GetColorGloss()
        {
            // Returns only the physical measurements of type ColorGloss, as selected by
            // PhysicalPropertiesCollection.TryGet.
            return PhysicalProperties.TryGet<ColorGloss>();
        }

        /// <summary>
        /// 警告状態で測定されたセットがあるか判定する.
        /// </summary>
        /// <returns>警告対象の場合に文章、そうでなければ空文字.</returns>
        public string GetWarningMessage()
        {
            // Color-gloss status takes priority over the general flag, and the first ColorGloss in
            // iteration order that has an error or out-of-range status decides the message.
            if (_physicals != null && _physicals.Any())
            {
                foreach (var physicalProperty in _physicals)
                {
                    // Only ColorGloss measurements can produce the specific messages; other
                    // physical types reach the message only through HasWarning.
                    if (physicalProperty is ColorGloss && physicalProperty.Properties.TryGetValue(PropertyCode.MeasuredDataStatus, out var property))
                    {
                        if (property is MeasuredDataStatus status)
                        {
                            if (status.Value == MeasuredDataStatusEnum.MeasurementError)
                            {
                                return IDString.Common.Msg.WARNING_MSG_ERROR.T();//測定エラー。計測範囲が不足しています。 試料平面を変更した後、再測定してください。
                            }

                            if (status.Value == MeasuredDataStatusEnum.OutofWarrantRange)
                            {
                                return IDString.Common.Msg.WARNING_MSG_WARNING.T();//試料を測定範囲に置けない形状です。 光学測定データの誤差が大きくなる可能性があります。
                            }
                        }
                    }
                }
            }

            // Reached when no ColorGloss status matched; returns the generic message when
            // CheckWarning found any flagged data.
            if (HasWarning)
            {
                return IDString.Common.Msg.WARNING_MSG_COMMON.T();//試料を測定範囲を超えて置いた。あるいは、試料が小さい。測定データの解析誤差が大きくなる可能性があります。
            }

            return string.Empty;
        }
        #endregion

        #region //private

        /// <summary>
        /// Accumulates into _hasWarning with OR across all four sample collections, so one flagged
        /// item in any collection sets the flag, and nothing here clears it.
        /// </summary>
        private void CheckWarning()
        {
            if (_spectrums != null && _spectrums.Any())
            {
                // Spectra, color banks and colorimetrics call the check without a physical
                // measurement, so only OutofWarrantRange counts for them.
                _hasWarning |= _spectrums.Any(i => { return HasValidWarningStatus(i.Properties); });
            }

            if (_colors != null && _colors.Any())
            {
                _hasWarning |= _colors.Any(i => { return HasValidWarningStatus(i.Properties); });
            }

            if (_physicals != null && _physicals.Any())
            {
                // Physical measurements pass themselves as the second argument, which lets
                // ColorGloss items count MeasurementError as a warning too.
                _hasWarning |= _physicals.Any(i => { return HasValidWarningStatus(i.Properties, i); });
            }

            if (_colorimetrics != null && _colorimetrics.Any())
            {
                _hasWarning |= _colorimetrics.Any(i => { return HasValidWarningStatus(i.Properties); });
            }
        }

        /// <summary>
        /// ヘイズ以外の警告ステータス判定.
        /// </summary>
        /// <param name="props">測定データのプロパティ群.</param>
        /// <param name="physicalProperty">物物理特性.</param>
        /// <returns>警告状態だった場合True.</returns>
        private bool HasValidWarningStatus(IReadOnlyDictionary<PropertyCode, IProperty> props, IPhysicalPropertyMeasurement physicalProperty = null)
        {
            // For ColorGloss, both OutofWarrantRange and MeasurementError count; if the status
            // entry is missing or is not a MeasuredDataStatus, control falls through to the
            // general check below.
            if (physicalProperty is ColorGloss)
            {
                if (props.TryGetValue(PropertyCode.MeasuredDataStatus, out var propertyStatus))
                {
                    if (propertyStatus is MeasuredDataStatus status)
                    {
                        return status.Value == MeasuredDataStatusEnum.OutofWarrantRange || status.Value == MeasuredDataStatusEnum.MeasurementError;
                    }
                }
            }

            // General rule: an item is flagged only when its MeasuredDataStatus is
            // OutofWarrantRange, and a missing or differently typed status gives false.
            if (props.TryGetValue(PropertyCode.MeasuredDataStatus, out var property))
            {
                if (property is MeasuredDataStatus status)
                {
                    return status.Value == MeasuredDataStatusEnum.OutofWarrantRange;
                }
            }

            return false;
        }
        #endregion
    }
}
