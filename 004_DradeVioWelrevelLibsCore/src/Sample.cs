/*
 * Holds one measured sample with its identity, creation info, history, tags, visual judgement and
 * additional information, and converts it to and from versioned DTOs. FromDTO picks a reader by
 * DTO version, rebuilds each part through that part's own FromDTO, and passes the parts to the
 * internal constructor. ToDTO always writes the V2 layout. The two TryGetPropertyOrDefault
 * overloads resolve a PropertyCode by searching the sample's own fields first and then the
 * measured data. When nothing matches they return a NullProperty instead of null. Name raises
 * change notifications through BindableBase; the other properties do not.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core
{
    public class Sample : Prism.Mvvm.BindableBase
    {
        /// <summary>
        /// Getter signature that lets the static table read a field of whichever sample is being
        /// queried.
        /// </summary>
        private delegate IProperty PropertyGetter(Sample s);
        /// <summary>
        /// Shared by all instances; filled once in the static constructor and only read afterwards,
        /// mapping the four sample-level codes to the matching property.
        /// </summary>
        private static Dictionary<PropertyCode, PropertyGetter> _predefinedPropertyGetter;
        
        private VisualJudgement _visualJudge;
        private DataName _name;
        /// <summary>
        /// Per-instance lookup consulted after the predefined getters; it is created empty in the
        /// constructor.
        /// </summary>
        private Dictionary<PropertyCode, IProperty> _properties;

        static Sample()
        {
            _predefinedPropertyGetter = new Dictionary<PropertyCode, PropertyGetter>();
            // Each lambda reads the current value at lookup time, so later changes to Name or
            // VisualJudgement are seen by property lookups.
            _predefinedPropertyGetter.Add(PropertyCode.DataName, s => s.Name);
            _predefinedPropertyGetter.Add(PropertyCode.CreatedDate, s => s.CreatedDate);
            _predefinedPropertyGetter.Add(PropertyCode.VisualJudgement, s => s.VisualJudgement);
            _predefinedPropertyGetter.Add(PropertyCode.CreateUserID, s => s.CreateUserID);
        }

        internal Sample(DataGUID dataID, CreatedDate date, DataHistoryCollection history, 
            MeasuredData data, DataTagCollection tags, 
            AdditionalInfomation additionalInfomation, VisualJudgement visualJudgement, 
            UserName user, int sampleCounter = -1)
        {
            _properties = new Dictionary<PropertyCode, IProperty>();

            this.DataID = dataID;
            this.History = history;
            this.Data = data;
            // Name starts as an empty DataName, so it is not null before callers assign the real
            // name; both FromDTO readers assign it right after construction through the setter.
            this.Name = new DataName(string.Empty);
            this.AdditionalInfomation = additionalInfomation;
            this.SampleCounter = sampleCounter;
            this.DataTags = tags;
            this.VisualJudgement = visualJudgement;
            // A null user falls back to the current login user name.
            this.CreateUserID = user ?? new UserName(LoginUser.LoginUserName);
            this.CreatedDate = date;
        }

        public DataGUID DataID { get; private set; }
        
        public CreatedDate CreatedDate { get; private set; }

        public UserName CreateUserID { get; private set; }

        public DataHistoryCollection History { get; private set; }

        public MeasuredData Data { get; private set; }

        public DataName Name
        {
            get => _name;
            // SetProperty raises PropertyChanged only when the new value differs, so bound views
            // update on renames.
            set => SetProperty(ref _name, value);
        }

        public AdditionalInfomation AdditionalInfomation { get; set; }

        public VisualJudgement VisualJudgement
        {
            get => _visualJudge;
            // Plain field write with no change notification, unlike Name.
            set => _visualJudge = value;
        }
        public DataTagCollection DataTags { get; set; }

        /// <summary>
        /// カウンタ
        /// </summary>
        public int SampleCounter { get; set; }

        /// <summary>
        /// Comparison usable for sorting by SampleCounter: counters 3 and 7 give -4, so the first
        /// sample sorts ahead; equal counters give 0.
        /// </summary>
        public static int CompareBySampleCounter(Sample s1, Sample s2)
        {
            return (s1.SampleCounter - s2.SampleCounter);
        }


        public static Sample FromDTO(ISampleDTO dto, UserDefinedInformationList source)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("Invalid DTO <null>", "");
            }

            // Only versions 1 and 2 are readable; any other version throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto, source);
                case 2:
                    return FromDTO_V2(dto, source);
                default:
                    throw new NotImplementedException();
            }
        }

        private static Sample FromDTO_V2(ISampleDTO dto, UserDefinedInformationList source)
        {
            var d = dto as SampleDTO_V2;

            // The version number and the concrete DTO type must agree; a version-2 DTO of another
            // class is rejected here rather than failing later on a null d.
            if (!(dto is SampleDTO_V2))
            {
                throw new InvalidReadDataApplicationException("Invalid SampleDTO_V2", "");
            }

            var data = MeasuredData.FromDTO(d.Data);
            var name = DataName.FromDTO(d.Name);
            var id = DataGUID.FromDTO(d.DataID);
            var history = DataHistoryCollection.FromDTO(d.History);
            var tag = DataTagCollection.FromDTO(d.DataTags);
            var date = CreatedDate.FromDTO(d.CreatedDate);
            var user = UserName.FromDTO(d.CreatedUserID);
            var judgement = VisualJudgement.FromDTO(d.VisualJudgement);
            var ai = AdditionalInfomation.FromDTO(d.AdditionalInfomation, source);

            // SampleCounter is not carried in the DTO, so the loaded sample gets the constructor
            // default of -1.
            return new Sample(id, date, history, data, tag, ai, judgement, user) { Name = name };
        }

        private static Sample FromDTO_V1(ISampleDTO dto, UserDefinedInformationList source)
        {
            var d = dto as SampleDTO_V1;

            if (!(dto is SampleDTO_V1))
            {
                throw new InvalidReadDataApplicationException("Invalid SampleDTO_V1", "");
            }

            var data = MeasuredData.FromDTO(d.Data);
            var name = DataName.FromDTO(d.Name);
            var id = DataGUID.FromDTO(d.DataID);
            var history = DataHistoryCollection.FromDTO(d.History);
            var tag = DataTagCollection.FromDTO(d.DataTags);
            var date = CreatedDate.FromDTO(d.CreatedDate);
            var createUser = d.CreatedUserID;
            var judgement = VisualJudgement.FromDTO(d.VisualJudgement);
            var ai = AdditionalInfomation.FromDTO(d.AdditionalInfomation, source);

            // Version 1 builds the creator from the current login user name rather than converting
            // a stored user, and the counter is set to -1.
            return new Sample(id, 
                              date, 
                              history, 
                              data, 
                              tag, 
                              ai, 
                              judgement,
                              new UserName(LoginUser.LoginUserName),
                              sampleCounter: -1) { Name = name };
        }

        /// <summary>
        /// Always writes the V2 layout, so a sample read from a V1 DTO is saved as V2;
        /// SampleCounter is not written.
        /// </summary>
        public ISampleDTO ToDTO()
        {
            return new SampleDTO_V2(this.DataID.ToDTO(),
                                    this.CreatedDate.ToDTO(), 
                                    this.CreateUserID.ToDTO(),
                                    this.History.ToDTO(),
                                    this.Data.ToDTO(),
                                    this.Name.ToDTO(),
                                    this.DataTags.ToDTO(),
                                    this.AdditionalInfomation.ToDTO(),
                                    this.VisualJudgement.ToDTO());
        }

        /// <summary>
        /// Search order is predefined sample fields, the per-instance table, measured-data
        /// properties, then each bank of the data; the first match wins and later sources are not
        /// checked. On no match it returns false with a Component-scope NullProperty, so callers
        /// still get a property object.
        /// </summary>
        public bool TryGetPropertyOrDefault(PropertyCode code, out IProperty property)
        {
            #region Sample data element
            PropertyGetter getter = null;
            if (_predefinedPropertyGetter.TryGetValue(code, out getter))
            {
                WelrevelAssert.Assert(getter != null, nameof(Sample), nameof(TryGetPropertyOrDefault), 203);
                property = getter(this);
                return true;
            }

            if (_properties.TryGetValue(code, out property))
            {
                return true;
            }
            #endregion

            #region MeasuredData element
            if (this.Data.Properties.TryGetValue(code, out property))
            {
                return true;
            }
            #endregion

            #region MeasurementData element
            // Spectrum data takes precedence; color banks are searched only when there is no
            // spectrum data, and each bank is cast to the type its branch expects.
            if (this.Data.HasSpectrumData())
            {
                foreach (var bank in this.Data.Banks)
                {
                    if ((bank as Spectrum).Properties.TryGetValue(code, out property))
                    {
                        return true;
                    }
                }
            }
            else if (this.Data.HasColorBankData())
            {
                foreach (var bank in this.Data.Banks)
                {
                    if ((bank as ColorBank).Properties.TryGetValue(code, out property))
                    {
                        return true;
                    }
                }
            }
            #endregion
            property = new NullProperty(code, PropertyScope.Component);
            return false;
        }

        /// <summary>
        /// Row-specific lookup: gloss calibration codes come from the ColorGloss physical
        /// properties, other codes from the spectrum or color entry at the given row. Unlike the
        /// other overload, it does not consult sample-level fields.
        /// </summary>
        public bool TryGetPropertyOrDefault(PropertyCode code, int row, out IProperty property)
        {
            if (code == PropertyCode.GlossCalibratedDate || code == PropertyCode.GlossCalibrationPlateID)
            {
                var glosses = this.Data.PhysicalProperties.TryGet<ColorGloss>();
                // The first gloss is checked directly; if it lacks the code, the loop below checks
                // every gloss, including the first again, and stops at the first non-null value.
                if (glosses.Any() && glosses.FirstOrDefault().Properties.TryGetValue(code, out property))
                { 
                    return true; 
                }
                foreach (var gloss in glosses)
                {
                    gloss.Properties.TryGetValue(code, out property);
                    if (property != null)
                    {
                        return true;
                    }
                }
            }
            else if (this.Data.HasSpectrumData())
            {
                // A null from GetPropertyOrDefault falls through to the NullProperty result below
                // instead of returning true.
                property = this.Data.Spectrums[row].GetPropertyOrDefault(code);
                if (property != null)
                { 
                    return true; 
                }
            }
            else if (this.Data.HasColorBankData())
            {
                property = this.Data.Colors[row].GetPropertyOrDefault(code);
                if (property != null)
                {
                    return true;
                }
            }

            property = new NullProperty(code, PropertyScope.Component);
            return false;
        }

        /// <summary>
        /// Public way to replace the creation date after construction, since its setter is private.
        /// </summary>
        public void SetCreatedDateByConvert(CreatedDate originalDate)
        {
            CreatedDate = originalDate;
        }
    }
}
