/*
 * Records which piece of information a label shows, and converts that choice to and from a
 * versioned settings DTO. ToDTO always writes version 1 and FromDTO reads only version 1, so a
 * round trip always goes through InformationDisplayItemSettingDTO_V1.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class InformationDisplayItem
    {
        private InformationItemEnum infomationItem;

        /// <summary>
        /// With no argument the item shows the software version.
        /// </summary>
        public InformationDisplayItem() : this(InformationItemEnum.SoftwareVersion)
        {
        }

        public InformationDisplayItem(InformationItemEnum infomationItem)
        {
            this.InformationItem = infomationItem;
        }

        public InformationItemEnum InformationItem { get => this.infomationItem; set => this.infomationItem = value; }

        public static InformationDisplayItem FromDTO(IInformationDisplayItemSettingDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("dto", "");
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            // Reached for any version other than 1.
            throw new NotImplementedException();
        }

        public IInformationDisplayItemSettingDTO ToDTO()
        {
            return new InformationDisplayItemSettingDTO_V1(this.InformationItem);
        }
        private static InformationDisplayItem FromDTO_V1(IInformationDisplayItemSettingDTO dto) 
        {
            // A DTO that claims version 1 but has a different concrete type is rejected here
            // rather than read.
            if (!(dto is InformationDisplayItemSettingDTO_V1 vto))
            {
                throw new InvalidReadDataApplicationException("vto", "");
            }
            return new InformationDisplayItem() { InformationItem = vto.InformationDisplayItem };
        }

    }
}
