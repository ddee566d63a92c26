/*
 * Stores a yes/no flag as a component-scoped property and converts it to and from a version 1 DTO.
 * Its display text is a translated label chosen by the flag.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// 是否进行透明度测量标志
    /// </summary>
    public class IsGetTransmittanceIndex : PropertyBase<bool>
    {
        public IsGetTransmittanceIndex(bool value) : base(PropertyCode.IsGetTransmittanceIndex, PropertyScope.Component, value)
        {

        }

        public override string DispString
        {
            get
            {
                // The flag selects the label: false gives the ID_NotAvailable text and true gives
                // the ID_IsGetTransmittanceIndex text, both looked up through
                // TheGlobalization.Default.T on each read.
                if (!Value)
                {
                    return TheGlobalization.Default.T((IDString)Resources.ID_NotAvailable); // "N/A"
                }

                return TheGlobalization.Default.T((IDString)Resources.ID_IsGetTransmittanceIndex); // "Enable"
            }
        }

        // 共同
        public static IsGetTransmittanceIndex FromDTO(IIsGetTransmittanceIndexDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("The DTO is null", "");
            }

            // Version is checked before the concrete type, so a DTO reporting version 2 throws
            // NotImplementedException even if its object is a V1 type.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new System.NotImplementedException();
            }
        }

        // private
        private static IsGetTransmittanceIndex FromDTO_V1(IIsGetTransmittanceIndexDTO dto)
        {
            IsGetTransmittanceIndexDTO_V1 dtoV1 = dto as IsGetTransmittanceIndexDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ID_DsErr_InvalidDataSource_DTOTypeNotMatch, "");
            }
            // Unlike the enum-backed properties, every read creates a new instance.
            IsGetTransmittanceIndex isGetTransmittanceIndex = new IsGetTransmittanceIndex(dtoV1.Value);
            return isGetTransmittanceIndex;
        }

        public IIsGetTransmittanceIndexDTO ToDTO()
        {
            // Always writes V1, the only version FromDTO can read back.
            return new IsGetTransmittanceIndexDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
