/*
 * Holds the measurement condition and option condition recorded with a sample, either of which may
 * be null, and converts them to and from a version 1 DTO. Cloning, comparison and serialization
 * all accept a null part: it stays null in a clone, becomes null in the DTO, and two null parts
 * compare as the same. Reading a DTO builds the condition through a factory function chosen by the
 * DTO's SensorId, and the option through MeasurementOptionCondition.FromDTO.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;


namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Sampleが保持する測定条件
    /// Targetの測定条件は、Sampleの基準となる測定条件を設定するので、
    /// このクラスとは相いれないものになります
    /// </summary>
    [SuppressMessage("Style", "IDE1006:命名スタイル", Justification = "<保留中>")]
    public class SampleMeasurementCondition : IDeepCloneable<SampleMeasurementCondition>
    {
        private IMeasurementCondition mMeasurementCondition;
        private MeasurementOptionCondition mMeasurementOptionCondition;

        public SampleMeasurementCondition(IMeasurementCondition measurementCondition, MeasurementOptionCondition option)
        {
            MeasurementCondition = measurementCondition;
            MeasurementOptionCondition = option;
        }

        public SampleMeasurementCondition(MeasurementOptionCondition option) : this(null, option)
        {
        }

        public SampleMeasurementCondition() : this(null, null)
        {
        }

        #region factory method

        public static SampleMeasurementCondition FromDTO(ISampleMeasurementConditionDTO dto)
        {
            if (dto == null)
            {
                // Only version 1 can be read; a null DTO raises ArgumentNullException, and any
                // other version raises NotImplementedException.
                throw new ArgumentNullException(Resources.Default);
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        #endregion

        #region IDeepCloneable<SampleMeasurementCondition> メンバー

        public SampleMeasurementCondition DeepClone()
        {
            // The null-conditional calls keep a missing part missing instead of throwing, and each
            // part that is present is deep-cloned, so the copy shares no condition objects.
            return new SampleMeasurementCondition(MeasurementCondition?.DeepClone(), MeasurementOptionCondition?.DeepClone());
        }

        #endregion

        #region accessor

        public IMeasurementCondition MeasurementCondition
        {
            get { return mMeasurementCondition; }
            set { mMeasurementCondition = value; }
        }

        public MeasurementOptionCondition MeasurementOptionCondition
        {
            get { return mMeasurementOptionCondition; }
            set { mMeasurementOptionCondition = value; }
        }

        #endregion

        #region その他のメソッド

        public bool IsSame(SampleMeasurementCondition other)
        {
            // Both parts must match. The argument itself must not be null, because its members are
            // read without a check.
            return IsSameMeasurementCondition(other.MeasurementCondition) && IsSameMeasurementOptionCondition(other.MeasurementOptionCondition);
        }

        public ISampleMeasurementConditionDTO ToDTO()
        {
            // A missing part is written as null; FromDTO_V1 turns a DTO with both parts null back
            // into an empty instance.
            return new SampleMeasurementConditionDTO_V1(
                MeasurementCondition?.ToDTO(),
                MeasurementOptionCondition?.ToDTO());
        }

        public bool IsConditionDefined()
        {
            return MeasurementCondition != null;
        }

        public bool IsOptionConditionDefined()
        {
            return MeasurementOptionCondition != null;
        }

        /// <summary>
        /// True only when neither the condition nor the option is null.
        /// </summary>
        public bool IsAllConditionDefined()
        {
            return IsConditionDefined() && IsOptionConditionDefined();
        }

        #endregion

        #region private method

        #region FromDTO

        private static SampleMeasurementCondition FromDTO_V1(ISampleMeasurementConditionDTO dto)
        {
            var dto1 = dto as SampleMeasurementConditionDTO_V1;
            if (dto1 == null)
            {
                throw new InvalidCastException(Resources.Default);
            }
            // When both parts are null, the parameterless constructor gives the same empty result
            // without calling either factory.
            if (dto1.MeasurementCondition == null && dto1.MeasurementOption == null)
            {
                return new SampleMeasurementCondition();
            }
            var measurementCondition = CreateMeasurementConditionFromDTO(dto1.MeasurementCondition);
            var measurementOptionCondition = CreateMeasurementOptionConditionFromDTO(dto1.MeasurementOption);
            return new SampleMeasurementCondition(measurementCondition, measurementOptionCondition);
        }

        public static IMeasurementCondition CreateMeasurementConditionFromDTO(IMeasurementConditionDTO dto)
        {
            if (dto == null)
            {
                return null;
            }
            // The factory supplies a conversion function for the SensorId; when it returns none,
            // the condition comes back null instead of an exception being raised.
            var mcondFunction = MeasurementConditionDTOFactory.FromDTO(dto.SensorId);
            return mcondFunction?.Invoke(dto);
        }

        private static MeasurementOptionCondition CreateMeasurementOptionConditionFromDTO(IMeasurementOptionConditionDTO dto)
        {
            return MeasurementOptionCondition.FromDTO(dto);
        }

        #endregion

        private bool IsSameMeasurementCondition(IMeasurementCondition otherMeasurementCondition)
        {
            if (MeasurementCondition == null && otherMeasurementCondition == null)
            {
                return true;
            }
            // Exactly one null side means the conditions differ; the case where both are null has
            // already returned true.
            if (MeasurementCondition == null || otherMeasurementCondition == null)
            {
                return false;
            }
            return MeasurementCondition.IsSame(otherMeasurementCondition);
        }

        /// <summary>
        /// Applies the same null rules as the condition comparison, then defers to
        /// MeasurementOptionCondition.IsSame.
        /// </summary>
        private bool IsSameMeasurementOptionCondition(MeasurementOptionCondition otherMeasurementOptionCondition)
        {
            if (MeasurementOptionCondition == null && otherMeasurementOptionCondition == null)
            {
                return true;
            }
            if (MeasurementOptionCondition == null || otherMeasurementOptionCondition == null)
            {
                return false;
            }
            return MeasurementOptionCondition.IsSame(otherMeasurementOptionCondition);
        }

        #endregion
    }
}
