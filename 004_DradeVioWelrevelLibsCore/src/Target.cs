/*
 * Represents a sample that carries tolerance settings and a sample measurement condition, with
 * visual judgement fixed to NotApplicable. Readers for versions 1 and 2 rebuild every part from
 * its own DTO and construct the target. The name is assigned afterwards, because the constructor
 * takes no name. Only version 2 stores the creating user, so version 1 targets get the default
 * user. Writing always produces version 2.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
namespace DradeVio.Welrevel.Libs.Core
{
    public partial class Target : Sample
    {
        /// <summary>
        /// User defaults to null when omitted; the version 1 reader relies on that default.
        /// </summary>
        internal Target(DataGUID dataID,
                        CreatedDate date,
                        DataHistoryCollection history,
                        MeasuredData data,
                        DataTagCollection tags,
                        AdditionalInfomation additionalInfomation,
                        BankToleranceCollection tolerances,
                        SampleMeasurementCondition sampleMeasCondition,
                        UserName user = null)
            : base(dataID, date, history, data, tags, additionalInfomation, VisualJudgement.NotApplicable, user)
        {
            _tolerances = tolerances;
            _sampleMeasCondition = sampleMeasCondition;
        }
        /// <summary>
        /// Unlike most parts built in the constructor, tolerances can be replaced after
        /// construction.
        /// </summary>
        public BankToleranceCollection Tolerances
        {
            get => _tolerances;
            set => _tolerances = value;
        }
        BankToleranceCollection _tolerances;//!< 寸法検査基準値

        /// <summary>
        /// The measurement condition is likewise replaceable through a public setter.
        /// </summary>
        public SampleMeasurementCondition SampleMeasurementCondition
        {
            get => _sampleMeasCondition;
            set => _sampleMeasCondition = value;
        }
        SampleMeasurementCondition _sampleMeasCondition;

        /// <summary>
        /// The user-defined information list is passed through only to the additional-information
        /// reader.
        /// </summary>
        public static Target FromDTO(ITargetDTO dto, UserDefinedInformationList source)
        {
            if (dto == null) throw new InvalidReadDataApplicationException(Resources.InvalidDataContent);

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

        private static Target FromDTO_V2(ITargetDTO dto, UserDefinedInformationList source)
        {
            if (!(dto is TargetDTO_V2 readTarget))
            {
                throw new InvalidReadDataApplicationException(Resources.InvalidDataFormat);
            }
            DataGUID dataID = DataGUID.FromDTO(readTarget.DataID);
            DataHistoryCollection history = DataHistoryCollection.FromDTO(readTarget.History);
            MeasuredData data = MeasuredData.FromDTO(readTarget.Data);
            DataTagCollection tags = DataTagCollection.FromDTO(readTarget.DataTags);
            // Additional information is resolved against the caller's user-defined information
            // list.
            AdditionalInfomation addInfo = Core.Property.AdditionalInfomation.FromDTO(readTarget.AdditionalInfomation, source);
            BankToleranceCollection tolerances = BankToleranceCollection.FromDTO(readTarget.ToleranceSet);
            SampleMeasurementCondition sampleMeasCondition = SampleMeasurementCondition.FromDTO(readTarget.SampleMeasurementCondition);
            CreatedDate date = CreatedDate.FromDTO(readTarget.CreatedDate);
            // The creating user is read only in version 2.
            UserName user = UserName.FromDTO(readTarget.CreatedUserID);
            Target tgt = new Target(dataID, date, history, data, tags, addInfo, tolerances, sampleMeasCondition, user);
            DataName name = DataName.FromDTO(readTarget.Name);
            // Name is set after construction because the constructor has no name parameter.
            tgt.Name = name;
            return tgt;
        }

        private static Target FromDTO_V1(ITargetDTO dto, UserDefinedInformationList source)
        {
            if (!(dto is TargetDTO_V1 readTarget))
            {
                throw new InvalidReadDataApplicationException(Resources.InvalidDataFormat);
            }

            DataGUID dataID = DataGUID.FromDTO(readTarget.DataID);
            DataHistoryCollection history = DataHistoryCollection.FromDTO(readTarget.History);
            MeasuredData data = MeasuredData.FromDTO(readTarget.Data);
            DataTagCollection tags = DataTagCollection.FromDTO(readTarget.DataTags);
            AdditionalInfomation addInfo = Core.Property.AdditionalInfomation.FromDTO(readTarget.AdditionalInfomation, source);
            BankToleranceCollection tolerances = BankToleranceCollection.FromDTO(readTarget.ToleranceSet);
            SampleMeasurementCondition sampleMeasCondition = SampleMeasurementCondition.FromDTO(readTarget.SampleMeasurementCondition);
            CreatedDate date = CreatedDate.FromDTO(readTarget.CreatedDate);
            // No user is passed, so the constructor's default is used.
            Target tgt = new Target(dataID, date, history, data, tags, addInfo, tolerances, sampleMeasCondition);
            DataName name = DataName.FromDTO(readTarget.Name);
            tgt.Name = name;
            return tgt;
        }

        public virtual ITargetDTO ToDTO()
        {
            // Always serializes as version 2, including the creator ID, whichever version was
            // read.
            return new TargetDTO_V2(DataID.ToDTO(), CreatedDate.ToDTO(), History.ToDTO(), Data.ToDTO(), Name.ToDTO(), DataTags.ToDTO(), AdditionalInfomation.ToDTO(), Tolerances.ToDTO(), SampleMeasurementCondition.ToDTO(), CreateUserID.ToDTO());
        }
    }
}
