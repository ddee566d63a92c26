using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// The class that represents the type of measurement
    /// </summary>
    public class MeasuredType : PropertyBase<MeasuredTypeEnum>
    {
        /// <summary>
        /// Unknown
        /// </summary>
        public static readonly MeasuredType Unknown = new MeasuredType(MeasuredTypeEnum.Unknown);

        /// <summary>
        /// Reflection
        /// </summary>
        public static readonly MeasuredType Reflectance = new MeasuredType(MeasuredTypeEnum.Reflectance);

        /// <summary>
        /// Transmission
        /// </summary>
        public static readonly MeasuredType Transmittance = new MeasuredType(MeasuredTypeEnum.Transmittance);

        /// <summary>
        /// PetriDish
        /// </summary>
        public static readonly MeasuredType PetriDish = new MeasuredType(MeasuredTypeEnum.PetriDish);

        /// <summary>
        /// Liquid
        /// </summary>
        public static readonly MeasuredType Liquid = new MeasuredType(MeasuredTypeEnum.Liquid);

        /// <summary>
        /// The dictionary of MeasuredType and id for translation
        /// </summary>
        private static readonly Dictionary<MeasuredTypeEnum, IDString> _idsDictionary =
            new Dictionary<MeasuredTypeEnum, IDString>()
            {
                { MeasuredTypeEnum.Unknown, "libs_core_core_property_MeasuredTypeEnum.Unknown"},
                { MeasuredTypeEnum.Reflectance, "libs_core_core_property_MeasuredTypeEnum.Reflectance"},
                { MeasuredTypeEnum.Transmittance, "libs_core_core_property_MeasuredTypeEnum.Transmittance"},
                { MeasuredTypeEnum.PetriDish, "libs_core_core_property_MeasuredTypeEnum.PetriDish"},
                { MeasuredTypeEnum.Liquid, "libs_core_core_property_MeasuredTypeEnum.Liquid"},
            };

        /// <summary>
        /// Private so that the five static fields are the only instances and FromDTO returns one of
        /// them.
        /// </summary>
        private MeasuredType(MeasuredTypeEnum e)
            : base(PropertyCode.MeasurementType, PropertyScope.Component, e)
        {
        }

        /// <summary>
        /// Create MeasurementType objects from DTO.
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static MeasuredType FromDTO(IMeasuredTypeDTO dto)
        {
            // A null record throws, with the message starting with the libs_core_DtoIsNull_fatal
            // id; it is not read as Unknown.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("libs_core_DtoIsNull_fatal" + "Dto is null.", "");
            }

            // Only version 1 is understood; a new record version needs its own branch here.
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
        /// Create MeasurementType objects from DTO.
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static MeasuredType FromDTO_V1(IMeasuredTypeDTO dto)
        {
            var dtoV1 = dto as MeasuredTypeDTO_V1;
            // The concrete V1 type is required as well as the version number.
            if (!(dto is MeasuredTypeDTO_V1))
            {
                throw new InvalidReadDataApplicationException("libs_core_InvalidType_fatal" + "Type of dto must be " + typeof(MeasuredTypeDTO_V1), "");
            }

            // Maps the stored value onto a shared static instance, so reference comparison with
            // the fields works after loading.
            return CreateMeasuredType(dtoV1.Value);
        }
        private static MeasuredType CreateMeasuredType(MeasuredTypeEnum measuredType)
        {
            // A value with no case throws ArgumentException; a new enum member needs a case here
            // and a dictionary entry above.
            switch (measuredType)
            {
                case (MeasuredTypeEnum.Unknown):
                    return MeasuredType.Unknown;
                case (MeasuredTypeEnum.Reflectance):
                    return MeasuredType.Reflectance;
                case (MeasuredTypeEnum.Transmittance):
                    return MeasuredType.Transmittance;
                case (MeasuredTypeEnum.PetriDish):
                    return MeasuredType.PetriDish;
                case (MeasuredTypeEnum.Liquid):
                    return MeasuredType.Liquid;
                default:
                    throw new ArgumentException(string.Format("MeasurementType {0} does not exist.", measuredType));
            }
        }

        /// <summary>
        /// Create DTO from MeasuredType object.
        /// </summary>
        /// <returns></returns>
        public IMeasuredTypeDTO ToDTO()
        {
            // Always writes version 1, the only version FromDTO reads.
            return new MeasuredTypeDTO_V1(ID, Scope, Value);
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

        /// <summary>
        /// MeasurementType object is present by string.
        /// [libs_core_MeasuredType_DispString_p]
        /// [libs_core_MeasuredType_DispString_pNaught]
        /// [libs_core_MeasuredType_DispString_legacy_p]
        /// [libs_core_MeasuredType_DispString_legacy_pNaught]
        /// </summary>
        public override string DispString
        {
            get
            {
                // Fails through WelrevelAssert if an enum member has no translation id; the
                // dictionary must list every member.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value),
             "libs_core_UnmatchEnumIdDictionary_fatal",
             "The dictionary of id for MeasuredType is missing.");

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
    }
}
