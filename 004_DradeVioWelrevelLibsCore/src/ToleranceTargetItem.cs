/*
 * Holds an enabled flag and a numeric value for a tolerance target. It is created through Disabled
 * or a version 1 DTO and written back as version 1. Unlike ToleranceItem, it has no editable flag
 * and implements no interface.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ToleranceTargetItem
    {
        public static ToleranceTargetItem Disabled()
        {
            // Disabled means enabled false with value 0.
            return new ToleranceTargetItem(false, 0);
        }

        /// <summary>
        /// The constructor is private, so only Disabled and FromDTO can create instances.
        /// </summary>
        private ToleranceTargetItem(bool enabled, double value)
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

        

        public static ToleranceTargetItem FromDTO(IToleranceTargetItemDTO dto)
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

        public static ToleranceTargetItem FromDTO_V1(IToleranceTargetItemDTO dto)
        {
            if (!(dto is ToleranceTargetItemDTO_V1 item))
                throw new InvalidReadDataApplicationException(
                    Resources.InvalidDataFormat);
            // Both fields are copied straight from the version 1 DTO.
            return new ToleranceTargetItem(item.Enabled, item.Value);
        }

        public IToleranceTargetItemDTO ToDTO()
        {
            // Writes the two fields as version 1, which FromDTO reads back.
            return new ToleranceTargetItemDTO_V1(Enabled, Value);
        }
    }
}
