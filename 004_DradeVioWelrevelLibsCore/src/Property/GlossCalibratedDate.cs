/*
 * Holds an optional DateTimeOffset for the GlossCalibratedDate component property, where null
 * means no date and gives empty display text. Display goes through TheGlobalization.Default, in
 * short form or with its offset, and FromDTO and ToDTO convert to and from version-1 DTOs.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class GlossCalibratedDate : PropertyBase<DateTimeOffset?>
    {
        /// <summary>
        /// Shared instance for the null case; FromDTO builds a new instance even when the DTO value
        /// is null, so callers should test Value.HasValue rather than compare references with this
        /// field.
        /// </summary>
        public static readonly GlossCalibratedDate NotAvailable = new GlossCalibratedDate(null);

        /// <summary>
        /// Constructor.
        /// </summary>
        public GlossCalibratedDate(DateTimeOffset? value) : base(PropertyCode.GlossCalibratedDate, PropertyScope.Component, value)
        {
        }

        /// <summary>
        /// Get display string of property.
        /// </summary>
        public override string DispString
        {
            get
            {
                // Returns an empty string, not a placeholder, when no date is stored.
                if (!Value.HasValue)
                {
                    return string.Empty;
                }

                // Passes the standard "g" pattern, the general date with short time, so the date
                // offset is not part of this text.
                return TheGlobalization.Default.Format(Value.Value, "g");
            }
        }

        /// <summary>
        /// Get display string with date offset.
        /// </summary>
        public string DispStringWithDateOffset
        {
            get
            {
                if (!Value.HasValue)
                {
                    return string.Empty;
                }

                // Same null handling as DispString, but uses FormatWithOffset so the text can show
                // the stored offset.
                return TheGlobalization.Default.FormatWithOffset(Value.Value);
            }
        }

        /// <summary>
        /// Create an object from the specified DTO.
        /// </summary>
        public static GlossCalibratedDate FromDTO(IGlossCalibratedDateDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("CEHY(h)", "NULL");
            }
            // Only version 1 is read; null gives InvalidReadDataApplicationException and any other
            // version gives NotSupportedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Create an object from the specified DTO.
        /// </summary>
        private static GlossCalibratedDate FromDTO_V1(IGlossCalibratedDateDTO dto)
        {
            GlossCalibratedDateDTO_V1 v = dto as GlossCalibratedDateDTO_V1;
            if (!(dto is GlossCalibratedDateDTO_V1))
            {
                throw new InvalidReadDataApplicationException("BSBJ(h)", "Illegal data type");
            }

            // Creates a new instance from the DTO value; the code and scope come from the
            // constructor, not from the DTO.
            return new GlossCalibratedDate(
                v.Value
                );
        }

        /// <summary>
        /// Create the DTO.
        /// </summary>
        public IGlossCalibratedDateDTO ToDTO()
        {
            return new GlossCalibratedDateDTO_V1(ID, Scope, Value);
        }

        /// <summary>
        /// Create the IPropertyDTO.
        /// </summary>
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
