/*
 * Holds one set of measurement averaging and saving options: automatic and manual average counts,
 * the manual averaging method, two SMC values, and five on/off flags for saving source data,
 * images, pointer images and temperature and for the view finder. A condition is built from
 * explicit values, from a Sample's averaging properties, or from a versioned DTO. FromDTO picks a
 * per-version reader, and each reader fills the fields its DTO version lacks with false. ToDTO
 * always writes the newest version, so every field survives a ToDTO/FromDTO round trip. The
 * getters and setters only read and write the backing fields, with no checks on range.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class MeasurementOptionCondition : IDeepCloneable<MeasurementOptionCondition>
    {
        private int _autoAverageTimes;
        private int _manualAverageTimes;
        private ManualAverageMethod _manualAverageMethod;
        private double _smcThreshold;
        private int _smcValidDataNumber;
        private bool _saveAveragingSourceData;
        private bool _IsSaveSampleImage;
        private bool _IsSavePointerImage;
        private bool _IsViewFinder;
        private bool _IsSaveSampleTemperature;

        /// <summary>
        /// Every field is a value type, so a new instance built from the same values is fully
        /// independent of this one. The last four arguments are passed in the constructor's order
        /// (image, finder, temperature, pointer image), not in property declaration order.
        /// </summary>
        public MeasurementOptionCondition DeepClone()
        {
            return new MeasurementOptionCondition(AutomaticAverageTimes, ManualAverageTimes, ManualAvarageMethod, SMCThreshold, SMCValidDataNumber, SaveAveragingSourceData, IsSaveSampleImage, IsViewFinder, IsSaveSampleTemperature, IsSavePointerImage);
        }

        /// <summary>
        /// The defaults are 1 automatic average, 2 manual averages, method None, SMC threshold 0.1,
        /// SMC count 3 and every flag false. The Sample-based constructor and the property lookups
        /// below reuse these same numbers as their fallbacks.
        /// </summary>
        public MeasurementOptionCondition(
            int automaticAverageTimes = 1,
            int manualAverageTimes = 2,
            ManualAverageMethod method = ManualAverageMethod.None,
            double threshold = 0.1,
            int smcnumber = 3,
            bool saveAveragingSourceData = false,
            bool saveImage = false,
            bool finder = false,
            bool saveTemperature = false,
            bool savePointerImage = false)
        {

            AutomaticAverageTimes = automaticAverageTimes;
            ManualAverageTimes = manualAverageTimes;
            ManualAvarageMethod = method;
            SMCThreshold = threshold;
            SMCValidDataNumber = smcnumber;
            SaveAveragingSourceData = saveAveragingSourceData;
            IsSaveSampleImage = saveImage;
            IsViewFinder = finder;
            IsSaveSampleTemperature = saveTemperature;

            IsSavePointerImage = savePointerImage;
        }

        /// <summary>
        /// Only the two average counts and the manual method come from the sample; the SMC values
        /// are fixed at the same defaults as the other constructor. IsSavePointerImage is never
        /// assigned here, so it keeps the bool default of false, and every flag ends up false.
        /// </summary>
        public MeasurementOptionCondition(Sample sample)
        {
            AutomaticAverageTimes = TryGetAutoAverageTimesOrDefault(sample);
            ManualAverageTimes = TryGetManualAverageTimesOrDefault(sample);
            ManualAvarageMethod = TryGetManualAverageMethodOrDefault(sample);

            SMCThreshold = 0.1;
            SMCValidDataNumber = 3;

            SaveAveragingSourceData = false;

            IsSaveSampleImage = false;

            IsViewFinder = false;

            IsSaveSampleTemperature = false;
        }

        /// <summary>
        /// Dispatches on dto.Version, so a DTO with Version 3 goes to FromDTO_V3. A null DTO throws
        /// ArgumentNullException, and any version outside 1 to 4 throws NotImplementedException.
        /// </summary>
        public static MeasurementOptionCondition FromDTO(IMeasurementOptionConditionDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto));
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                case 3:
                    return FromDTO_V3(dto);
                case 4:
                    return FromDTO_V4(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        public int AutomaticAverageTimes { get => _autoAverageTimes; set => _autoAverageTimes = value; }
        public int ManualAverageTimes { get => _manualAverageTimes; set => _manualAverageTimes = value; }
        public ManualAverageMethod ManualAvarageMethod { get => _manualAverageMethod; set => _manualAverageMethod = value; }
        public double SMCThreshold { get => _smcThreshold; set => _smcThreshold = value; }
        public int SMCValidDataNumber { get => _smcValidDataNumber; set => _smcValidDataNumber = value; }
        public bool SaveAveragingSourceData { get => _saveAveragingSourceData; set => _saveAveragingSourceData = value; }
        public bool IsSaveSampleImage { get => _IsSaveSampleImage; set => _IsSaveSampleImage = value; }
        public bool IsSavePointerImage { get => _IsSavePointerImage; set => _IsSavePointerImage = value; }
        public bool IsViewFinder { get => _IsViewFinder; set => _IsViewFinder = value; }
        public bool IsSaveSampleTemperature { get => _IsSaveSampleTemperature; set => _IsSaveSampleTemperature = value; }

        /// <summary>
        /// Compares only the two average counts, the method, the two SMC values and
        /// SaveAveragingSourceData. Two conditions that differ only in the image, finder,
        /// temperature or pointer-image flags count as the same. The threshold is compared by exact
        /// double equality, and a null argument gives false.
        /// </summary>
        public bool IsSame(MeasurementOptionCondition condition)
        {
            if (condition == null)
            {
                return false;
            }
            if (this.AutomaticAverageTimes != condition.AutomaticAverageTimes)
            {
                return false;
            }
            if (this.ManualAverageTimes != condition.ManualAverageTimes)
            {
                return false;
            }
            if (this.ManualAvarageMethod != condition.ManualAvarageMethod)
            {
                return false;
            }
            if (this.SMCThreshold != condition.SMCThreshold)
            {
                return false;
            }
            if (this.SMCValidDataNumber != condition.SMCValidDataNumber)
            {
                return false;
            }
            if (this.SaveAveragingSourceData != condition.SaveAveragingSourceData)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True for Manual or SMC. None, or any other enum value, gives false.
        /// </summary>
        public bool IsMeasurementOptionManualAverageMethod()
        {
            if (this.ManualAvarageMethod == ManualAverageMethod.Manual || this.ManualAvarageMethod == ManualAverageMethod.SMC)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears only the sample-image and view-finder flags; the temperature and pointer-image
        /// flags are left as they were.
        /// </summary>
        public void SetViewFinderSettingsInvalid()
        {
            this.IsSaveSampleImage = false;
            this.IsViewFinder = false;
        }
        /// <summary>
        /// A V1 DTO carries no finder, temperature or pointer-image values, so all three become
        /// false. Its EnableSaveViewImage maps to IsSaveSampleImage. A DTO whose Version says 1 but
        /// whose concrete type is not the V1 class throws InvalidCastException.
        /// </summary>
        private static MeasurementOptionCondition FromDTO_V1(IMeasurementOptionConditionDTO dto)
        {
            if (dto is MeasurementOptionConditionDTO_V1 dto2)
            {
                return new MeasurementOptionCondition(dto2.AutomaticAverageTimes, dto2.ManualAverageTimes, dto2.ManualAvarageMethod, dto2.SMCThreshold, dto2.SMCValidDataNumber, dto2.SaveAveragingSourceData, dto2.EnableSaveViewImage, false, false, false);
            }
            else
            {
                throw new InvalidCastException(nameof(MeasurementOptionCondition));
            }
        }

        /// <summary>
        /// V2 adds the view-finder flag. For example, a V2 DTO with EnableSaveViewImage and
        /// EnableViewFinder both true gives IsSaveSampleImage and IsViewFinder true, with
        /// temperature and pointer image false.
        /// </summary>
        private static MeasurementOptionCondition FromDTO_V2(IMeasurementOptionConditionDTO dto)
        {
            if (dto is MeasurementOptionConditionDTO_V2 dto2)
            {
                return new MeasurementOptionCondition(dto2.AutomaticAverageTimes, dto2.ManualAverageTimes, dto2.ManualAvarageMethod, dto2.SMCThreshold, dto2.SMCValidDataNumber, dto2.SaveAveragingSourceData, dto2.EnableSaveViewImage, dto2.EnableViewFinder, false, false);
            }
            else
            {
                throw new InvalidCastException(nameof(MeasurementOptionCondition));
            }
        }

        /// <summary>
        /// V3 adds the sample-temperature flag; only the pointer-image flag still defaults to
        /// false.
        /// </summary>
        private static MeasurementOptionCondition FromDTO_V3(IMeasurementOptionConditionDTO dto)
        {
            if (dto is MeasurementOptionConditionDTO_V3 dto2)
            {
                return new MeasurementOptionCondition(dto2.AutomaticAverageTimes, dto2.ManualAverageTimes, dto2.ManualAvarageMethod, dto2.SMCThreshold, dto2.SMCValidDataNumber, dto2.SaveAveragingSourceData, dto2.EnableSaveViewImage, dto2.EnableViewFinder, dto2.EnableSaveSampleTemperature, false);
            }
            else
            {
                throw new InvalidCastException(nameof(MeasurementOptionCondition));
            }
        }

        /// <summary>
        /// V4 carries all ten values, so nothing falls back to a default.
        /// </summary>
        private static MeasurementOptionCondition FromDTO_V4(IMeasurementOptionConditionDTO dto)
        {
            if (dto is MeasurementOptionConditionDTO_V4 dto2)
            {
                return new MeasurementOptionCondition(dto2.AutomaticAverageTimes, dto2.ManualAverageTimes, dto2.ManualAvarageMethod, dto2.SMCThreshold, dto2.SMCValidDataNumber, dto2.SaveAveragingSourceData, dto2.EnableSaveViewImage, dto2.EnableViewFinder, dto2.EnableSaveSampleTemperature, dto2.IsSavePointerImage);
            }
            else
            {
                throw new InvalidCastException(nameof(MeasurementOptionCondition));
            }
        }

        /// <summary>
        /// Always writes a V4 DTO, which FromDTO reads back through FromDTO_V4 with no field lost.
        /// </summary>
        public IMeasurementOptionConditionDTO ToDTO()
        {
            return new MeasurementOptionConditionDTO_V4(AutomaticAverageTimes, ManualAverageTimes, ManualAvarageMethod, SMCThreshold, SMCValidDataNumber, SaveAveragingSourceData, IsSaveSampleImage, IsViewFinder, IsSaveSampleTemperature, IsSavePointerImage);
        }

        /// <summary>
        /// Returns the value of the sample's AutoAverageTimes property. A missing property, or a
        /// property found under that code but of another type, falls back to 1.
        /// </summary>
        private int TryGetAutoAverageTimesOrDefault(Sample sample)
        {
            const int NO_EXIST_VALUE = 1;
            if (sample == null)
            {
                return NO_EXIST_VALUE;
            }
            if (sample.TryGetPropertyOrDefault(DradeVio.Welrevel.Libs.Core.Property.PropertyCode.AutoAverageTimes, out IProperty property))
            {
                if (property is DradeVio.Welrevel.Libs.Core.Property.AutoAverageTimes autoAverageTimes)
                {
                    return autoAverageTimes.Value;
                }
            }
            return NO_EXIST_VALUE;
        }

        /// <summary>
        /// Returns the value of the sample's ManualAverageTimes property, or 2 when the property is
        /// missing or is not of the expected type.
        /// </summary>
        private int TryGetManualAverageTimesOrDefault(Sample sample)
        {
            const int NO_EXIST_VALUE = 2;
            if (sample == null)
            {
                return 1;
            }
            if (sample.TryGetPropertyOrDefault(DradeVio.Welrevel.Libs.Core.Property.PropertyCode.ManualAverageTimes, out IProperty property))
            {
                if (property is DradeVio.Welrevel.Libs.Core.Property.ManualAverageTimes manualAverageTimes)
                {
                    return manualAverageTimes.Value;
                }
            }
            return NO_EXIST_VALUE;
        }

        /// <summary>
        /// Translates the property's own enum into this class's ManualAverageMethod. Only Manual
        /// and SMC are mapped; any other value, a missing or mismatched property, or a null sample
        /// gives None.
        /// </summary>
        private ManualAverageMethod TryGetManualAverageMethodOrDefault(Sample sample)
        {
            ManualAverageMethod NO_EXIST_VALUE = ManualAverageMethod.None;
            if (sample == null)
            {
                return NO_EXIST_VALUE;
            }
            if (sample.TryGetPropertyOrDefault(DradeVio.Welrevel.Libs.Core.Property.PropertyCode.ManualAverageMethod, out IProperty property))
            {
                if (property is DradeVio.Welrevel.Libs.Core.Property.ManualAverageMethod manualAverageMethod)
                {
                    switch (manualAverageMethod.Value)
                    {
                        case DradeVio.Welrevel.Libs.Core.Property.ManualAverageMethodEnum.Manual:
                            return ManualAverageMethod.Manual;
                        case DradeVio.Welrevel.Libs.Core.Property.ManualAverageMethodEnum.SMC:
                            return ManualAverageMethod.SMC;
                        default:
                            break;
                    }
                }
            }
            return ManualAverageMethod.None;
        }
    }
}
