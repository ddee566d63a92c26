using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// The object of the date on which the measurement is executed
    /// </summary>
    public class MeasuredDate : PropertyBase<DateTimeOffset?>
    {
        /// <summary>
        /// 
        ///  unknown measured date
        /// 
        /// </summary>
        public static readonly MeasuredDate NotAvailable = new MeasuredDate(null);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value"></param>
        public MeasuredDate(DateTimeOffset? value)
            : base(PropertyCode.MeasurementDate, PropertyScope.Component, value)
        {
        }

        /// <summary>
        /// MeasuredDate object is present by string
        /// [libs_core_DispString_use_globalization_culture_p]
        /// [libs_core_DispString_use_globalization_culture_pNaught]
        /// [libs_core_DispString_use_globalization_timezone_p]
        /// [libs_core_DispString_use_globalization_timezone_pNaught]
        /// [libs_core_DispString_p]
        /// [libs_core_DispString_pNaught]
        /// </summary>
        public override string DispString
        {
            get
            {
                // An unknown date, as held by NotAvailable, shows as an empty string rather than a
                // placeholder text.
                if (!Value.HasValue)
                {
                    return string.Empty;
                }

                // Formatting goes through the globalization service with the format named
                // ctSystemDateTimeFormat, so culture and time zone come from there.
                return TheGlobalization.Default.Format(Value.Value, "ctSystemDateTimeFormat");
            }
        }

        /// <summary>
        /// MeasuredDate object is present by string with DateTimeOffset
        /// </summary>
        public string DispStringWithDateOffset
        {
            get
            {
                // A null date gives an empty string here too, so both display properties agree on
                // the unknown case.
                if (!Value.HasValue)
                {
                    return string.Empty;
                }

                return TheGlobalization.Default.FormatWithOffset(Value.Value);
            }
        }
        /// <summary>
        /// 
        /// Create MeasuredDate object from DTO.
        /// 
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static MeasuredDate FromDTO(IMeasuredDateDTO dto)
        {
            // A null record throws, with the message starting with the libs_core_DtoIsNull_fatal
            // id; it is not read as NotAvailable.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("libs_core_DtoIsNull_fatal" + "Dto is null.", "");
            }

            // Only version 1 records are read; others raise NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static MeasuredDate FromDTO_V1(IMeasuredDateDTO dto)
        {
            var dtoV1 = dto as MeasuredDateDTO_V1;
            // The record must be the concrete V1 class; the version number alone is not enough.
            if (!(dto is MeasuredDateDTO_V1))
            {
                throw new InvalidReadDataApplicationException("libs_core_InvalidType_fatal" + "Type of dto must be " + typeof(MeasuredDateDTO_V1), "");
            }

            // Each read builds a new object; a null value gives an object equal in value to
            // NotAvailable but not the same instance.
            return new MeasuredDate(dtoV1.Value);
        }

        /// <summary>
        /// 
        /// Create DTO from MeasuredDate object.
        /// 
        /// </summary>
        /// <returns></returns>
        public IMeasuredDateDTO ToDTO()
        {
            // Writes the nullable value as it is, so an unknown date is stored as null and read
            // back as null.
            return new MeasuredDateDTO_V1(ID, Scope, Value);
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
