/*
 * Groups a main and a sub scale setting, each an HtScaleItem created once and never replaced, and
 * converts the pair to and from a version-1 DTO. Reading, copying and writing each go item by item
 * through HtScaleItem's own FromDTO, CopyFrom and ToDTO.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    using System;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Prism.Mvvm;

    public class HtScale : BindableBase
    {
        private readonly HtScaleItem htScaleItemPrimary;
        private readonly HtScaleItem htScaleItemSecondary;

        public HtScale()
        {
            htScaleItemPrimary = new HtScaleItem();
            htScaleItemSecondary = new HtScaleItem();
        }

        public HtScaleItem MainScale
        {
            get
            {
                return htScaleItemPrimary;
            }
        }
        public HtScaleItem SubScale
        {
            get
            {
                return htScaleItemSecondary;
            }
        }
        public static HtScale FromDTO(IHtScaleDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            if (dto.Version == 1) return FromDTO_V1(dto);
            throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
        }
        private static HtScale FromDTO_V1(IHtScaleDTO dto)
        {
            var castedDto = dto as HtScaleDTO_V1;
            if (castedDto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            // Builds a default instance and copies the read values into its existing items,
            // because MainScale and SubScale are readonly and cannot be assigned.
            var instance = new HtScale();
            instance.MainScale.CopyFrom(HtScaleItem.FromDTO(castedDto.MainScale));
            instance.SubScale.CopyFrom(HtScaleItem.FromDTO(castedDto.SubScale));
            return instance;
        }

        /// <summary>
        /// A null argument throws NullReferenceException; both items stay the same objects and only
        /// their contents change.
        /// </summary>
        public void CopyFrom(HtScale from)
        {
            MainScale.CopyFrom(from.MainScale);
            SubScale.CopyFrom(from.SubScale);
        }

        public IHtScaleDTO ToDTO()
        {
            return new HtScaleDTO_V1(MainScale.ToDTO(), SubScale.ToDTO());
        }
    }
}
