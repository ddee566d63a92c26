using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// Enumration of measured data status
    /// </summary>
    public class MeasuredDataStatus : PropertyBase<MeasuredDataStatusEnum>
    {
        /// <summary>
        /// Within warrant range
        /// </summary>
        public static readonly MeasuredDataStatus InWarrantRange = new MeasuredDataStatus(MeasuredDataStatusEnum.InWarrantRange);

        /// <summary>
        /// Out of warrant range
        /// </summary>
        public static readonly MeasuredDataStatus OutofWarrantRange = new MeasuredDataStatus(MeasuredDataStatusEnum.OutofWarrantRange);

        /// <summary>
        /// Out of measuring tolerance
        /// </summary>
        public static readonly MeasuredDataStatus MeasurementError = new MeasuredDataStatus(MeasuredDataStatusEnum.MeasurementError);

        /// <summary>
        /// Unknown
        /// </summary>
        public static readonly MeasuredDataStatus Unknown = new MeasuredDataStatus(MeasuredDataStatusEnum.Unknown);

        /// <summary>
        /// The dictionary of MeasuredDataStatus and id for translation
        /// </summary>
        private static readonly Dictionary<MeasuredDataStatusEnum, IDString> _idsDictionary =
            new Dictionary<MeasuredDataStatusEnum, IDString>()
            {
                {MeasuredDataStatusEnum.InWarrantRange, "libs_core_core_property_MeasuredDataStatusEnum.InWarrantRange"},
                {MeasuredDataStatusEnum.OutofWarrantRange, "libs_core_core_property_MeasuredDataStatusEnum.OutofWarrantRange"},
                { MeasuredDataStatusEnum.MeasurementError, "libs_core_core_property_MeasuredDataStatusEnum.MeasurementError"},
                { MeasuredDataStatusEnum.Unknown, "libs_core_core_property_MeasuredDataStatusEnum.Unknown"},
            };

        /// <summary>
        /// Constructor
        /// </summary>
        private MeasuredDataStatus(MeasuredDataStatusEnum e)
            : base(PropertyCode.MeasuredDataStatus, PropertyScope.Component, e)
        {
        }

        /// <summary>
        /// 
        /// Create MeasuredDataStatus objects from DTO.
        /// 
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static MeasuredDataStatus FromDTO(IMeasuredDataStatusDTO dto)
        {
            if (dto == null)
            {
                // A missing record is reported as a read-data error, and is not turned into
                // Unknown; the message starts with the libs_core_DtoIsNull_fatal id.
                throw new InvalidReadDataApplicationException("libs_core_DtoIsNull_fatal" + "Dto is null.", "");
            }

            // Any version other than 1 raises NotImplementedException, so a new record version
            // needs its own branch here.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 
        /// Create MeasuredDataStatus objects from DTO.
        /// 
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static MeasuredDataStatus FromDTO_V1(IMeasuredDataStatusDTO dto)
        {
            // The concrete type is checked as well as the version number; a record of another
            // class reporting version 1 is refused.
            var dtoV1 = dto as MeasuredDataStatusDTO_V1;
            if (!(dto is MeasuredDataStatusDTO_V1))
            {
                throw new InvalidReadDataApplicationException("libs_core_InvalidType_fatal" + "Type of dto must be " + typeof(MeasuredDataStatusDTO_V1), "");
            }

            // Returns one of the shared static instances, so a status read back from a record is
            // the same object as the field it was saved from.
            return CreateMeasuredDataStatus(dtoV1.Value);
        }

        /// <summary>
        /// 
        /// Create MeasuredDataStatus instance.
        /// 
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private static MeasuredDataStatus CreateMeasuredDataStatus(MeasuredDataStatusEnum status)
        {
            // A value with no case, including an undefined number cast to the enum, throws
            // ArgumentException; a new enum member needs a case here and an entry in the
            // dictionary above.
            switch (status)
            {
                case (MeasuredDataStatusEnum.InWarrantRange):
                    return MeasuredDataStatus.InWarrantRange;
                case (MeasuredDataStatusEnum.OutofWarrantRange):
                    return MeasuredDataStatus.OutofWarrantRange;
                case (MeasuredDataStatusEnum.MeasurementError):
                    return MeasuredDataStatus.MeasurementError;
                case (MeasuredDataStatusEnum.Unknown):
                    return MeasuredDataStatus.Unknown;
                default:
                    throw new ArgumentException(string.Format("MeasurementType {0} does not exist.", status));
            }
        }

        /// <summary>
        /// 
        /// Create DTO from MeasuredDataStatus object.
        /// 
        /// </summary>
        /// <returns></returns>
        public IMeasuredDataStatusDTO ToDTO()
        {
            // Always writes version 1, matching the only version FromDTO reads.
            return new MeasuredDataStatusDTO_V1(ID, Scope, Value);
        }

        /// <summary>
        /// MeasuredDataStatus is represented by string.
        /// </summary>
        public override string DispString
        {
            get
            {
                // Fails through WelrevelAssert if an enum member has no translation id; the
                // dictionary must list every member.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value),
             "libs_core_UnmatchEnumIdDictionary_fatal",
             "The dictionary of id for MeasuredDataStatus is missing.");

                // The translation is fetched on every read, so the text follows the current
                // language.
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        /// <summary>
        /// ToString override
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the enum member name, not the translated text; use DispString for display.
            return Value.ToString();
        }

        /// <summary>
        /// Clone itself and return DTO object
        /// [libs_core_IPropertyExtension_execution_p]
        /// [libs_core_IPropertyExtension_execution_pNaught]
        /// </summary>
        /// <returns></returns>
        public override IPropertyDTO ToIPropertyDTO()
        {
            // Relies on the V1 record implementing IPropertyDTO; otherwise the as cast yields
            // null.
            return ToDTO() as IPropertyDTO;
        }
    }
}
