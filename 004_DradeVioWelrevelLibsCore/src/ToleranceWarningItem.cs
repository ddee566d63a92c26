/*
 * Holds an enabled flag and a numeric value for a tolerance warning, exposed through
 * IToleranceWarningItem. It is created through Disabled or a version 1 DTO, and ToDTO writes both
 * fields back as version 1.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ToleranceWarningItem : IToleranceWarningItem
    {
        public static ToleranceWarningItem Disabled()
        {
            // Disabled means enabled false with value 0.
            return new ToleranceWarningItem(false, 0);
        }

        /// <summary>
        /// The constructor is private, so only Disabled and FromDTO can create instances.
        /// </summary>
        private ToleranceWarningItem(bool enabled, double value)
        {
            Enabled = enabled;
            Value = value;
        }

        /// <summary>
        /// 有効
        /// </summary>
        public bool Enabled 
        {
            get => enabled_;
            set => enabled_ = value; 
        }
        bool enabled_;//!< 有効

        /// <summary>
        /// 値
        /// </summary>
        public double Value
        {
            get => value_;
            set => value_ = value;
        }
        double value_;//!< 値



        public static ToleranceWarningItem FromDTO(IToleranceWarningItemDTO dto)
        {
            if (dto == null)
                throw new InvalidReadDataApplicationException(
                    Resources.InvalidDataContent);

            // Only version 1 is readable; a null DTO and an unknown version raise different
            // exceptions.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        public static ToleranceWarningItem FromDTO_V1(IToleranceWarningItemDTO dto)
        {
            if (!(dto is ToleranceWarningItemDTO_V1 item))
                throw new InvalidReadDataApplicationException(
                    Resources.InvalidDataFormat);
            // Both fields are copied straight from the version 1 DTO.
            return new ToleranceWarningItem(item.Enabled, item.Value);
        }

        public IToleranceWarningItemDTO ToDTO()
        {
            // Writes the two fields as version 1, which FromDTO reads back.
            return new ToleranceWarningItemDTO_V1(Enabled, Value);
        }
    }
}
