using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// The class that represents whether we can use the mask under MAV or Auto
    /// </summary>
    public class MaskDetection : PropertyBase<MaskDetectionEnum>
    {
        /// <summary>
        /// The four static instances below set this field through the private constructor, so every
        /// instance carries its own translation id.
        /// </summary>
        private IDString _idstring = "";

        /// <summary>
        /// When it's Auto, our code decides the type of the mask.
        /// </summary>
        public static readonly MaskDetection Auto = new MaskDetection(MaskDetectionEnum.Auto, "libs_core_core_property_MaskDetectionEnum.Auto");

        /// <summary>
        /// NC(North Carolina State University. Host of FOP website.)
        /// </summary>
        public static readonly MaskDetection Nc = new MaskDetection(MaskDetectionEnum.Nc, "libs_core_core_property_MaskDetectionEnum.Nc");

        /// <summary>
        /// Size of Macbeth
        /// </summary>
        public static readonly MaskDetection Mav = new MaskDetection(MaskDetectionEnum.Mav, "libs_core_core_property_MaskDetectionEnum.Mav");

        /// <summary>
        /// Size of ColorChecker USA
        /// </summary>
        public static readonly MaskDetection Usav = new MaskDetection(MaskDetectionEnum.Usav, "libs_core_core_property_MaskDetectionEnum.Usav");


        /// <summary>
        /// Private so that the four static fields are the only instances; FromDTO hands back one of
        /// them rather than building a new one.
        /// </summary>
        private MaskDetection(MaskDetectionEnum value, IDString id)
            : base(PropertyCode.MaskDetection, PropertyScope.Component, value)
        {
            _idstring = id;
        }

        /// <summary>
        /// Property object is represented by string.
        /// </summary>
        public override string DispString
        {
            get
            {
                // The translation is looked up on each read, so the text follows the current
                // language of TheGlobalization.Default.
                return TheGlobalization.Default.T(_idstring.Value);
            }
        }

        /// <summary>
        /// 
        ///  Create MaskDetection objects from DTO
        /// 
        /// </summary>
        public static MaskDetection FromDTO(IMaskDetectionDTO dto)
        {
            if (dto == null)
            {
                // The message text begins with the libs_core_DtoIsNull_fatal id, joined directly
                // to the plain message with no separator.
                throw new InvalidReadDataApplicationException("libs_core_DtoIsNull_fatal" + "Dto is null.", "");
            }

            // Only version 1 records can be read; any other version raises
            // NotImplementedException.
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
        ///  Create MaskDetection objects from DTO
        /// 
        /// </summary>
        private static MaskDetection FromDTO_V1(IMaskDetectionDTO dto)
        {
            var dtoV1 = dto as MaskDetectionDTO_V1;
            // The record must be the concrete V1 class; another class reporting version 1 is
            // refused, with the message starting with the libs_core_InvalidType_fatal id.
            if (!(dto is MaskDetectionDTO_V1))
            {
                throw new InvalidReadDataApplicationException("libs_core_InvalidType_fatal" + "Type of dto must be " + typeof(MaskDetectionDTO_V1), "");
            }

            // Maps the stored value back onto a shared static instance, so a round trip yields the
            // same object as the one saved.
            return CreateMaskDetection(dtoV1.Value);
        }
        private static MaskDetection CreateMaskDetection(MaskDetectionEnum maskDetection)
        {
            // Each enum member needs a case here; a value with no case, such as an undefined
            // number read from storage, throws ArgumentException.
            switch (maskDetection)
            {
                case (MaskDetectionEnum.Auto):
                    return MaskDetection.Auto;
                case (MaskDetectionEnum.Nc):
                    return MaskDetection.Nc;
                case (MaskDetectionEnum.Mav):
                    return MaskDetection.Mav;
                case (MaskDetectionEnum.Usav):
                    return MaskDetection.Usav;
                default:
                    throw new ArgumentException(String.Format("maskDetection {0} does not exist.", maskDetection));
            }
        }

        /// <summary>
        /// Create DTO from MaskDetection object.
        /// </summary>
        /// <returns></returns>
        public IMaskDetectionDTO ToDTO()
        {
            // Always writes version 1, the only version FromDTO accepts.
            return new MaskDetectionDTO_V1(ID, Scope, Value);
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
