/*
 * Holds one tolerance setting: an enabled flag, a numeric value and a flag for whether it may be
 * edited. Instances come only from Disabled or from a version 1 DTO, and ToDTO writes the same
 * three fields back as version 1.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ToleranceItem : IToleranceItem
    {
        /// <summary>
        /// The disabled default has value 0 and stays editable, since canEdit defaults to true.
        /// </summary>
        public static ToleranceItem Disabled()
        {
            return new ToleranceItem(false, 0);
        }


        /// <summary>
        /// The constructor is private, so callers must use Disabled or FromDTO.
        /// </summary>
        private ToleranceItem(bool enabled, double value, bool canEdit = true)
        {
            Enabled = enabled;
            Value = value;
            CanEdit = canEdit;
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

        /// <summary>
        /// 編集可能
        /// </summary>
        public bool CanEdit
        {
            get => _canEdit;
            set => _canEdit = value;
        }
        bool _canEdit;

        public static ToleranceItem FromDTO(IToleranceItemDTO dto)
        {
            if (dto == null)
                throw new InvalidReadDataApplicationException(
                    Resources.InvalidDataContent);

            // Only version 1 is readable; other versions throw NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        public static ToleranceItem FromDTO_V1(IToleranceItemDTO dto)
        {
            if (!(dto is ToleranceItemDTO_V1 item))
                throw new InvalidReadDataApplicationException(
                    Resources.InvalidDataFormat);
            // Unlike Disabled, the DTO supplies the editable flag.
            return new ToleranceItem(item.Enabled, item.Value, item.CanEdit);
        }

        public IToleranceItemDTO ToDTO()
        {
            // The output is always version 1, matching the only readable version.
            return new ToleranceItemDTO_V1(Enabled, Value, CanEdit);
        }
    }
}
