/*
 * Wraps a free-text string as a component-scoped property and converts it to and from a version 1
 * DTO. FromDTO rejects null, dispatches on Version and then requires the concrete V1 type. ToDTO
 * always writes V1, so a round trip yields a new instance holding the same string.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    // 如果能直接用string，下面内容就都不需要了，但目前强烈依赖于IProperty
    public class GlossCalibrationPlateID : PropertyBase<string>
    {
        public GlossCalibrationPlateID(string value)
            : base(PropertyCode.GlossCalibrationPlateID, PropertyScope.Component, value)
        {
        }
        /// <summary>
        /// The stored string is shown unchanged, with no lookup through the globalization service.
        /// </summary>
        public override string DispString => Value;


        // 共同
        public static implicit operator string(GlossCalibrationPlateID n)
        {
            // A null instance throws NullReferenceException here, because the operator reads
            // n.Value.
            return n.Value;
        }

        // public
        public static GlossCalibrationPlateID FromDTO(IGlossCalibrationPlateIDDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("The DTO is null", "");
            }

            // Version is checked before the concrete type, so any version other than 1 throws
            // NotImplementedException without the object being inspected.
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
        private static GlossCalibrationPlateID FromDTO_V1(IGlossCalibrationPlateIDDTO dto)
        {
            GlossCalibrationPlateIDDTO_V1 dtoV1 = dto as GlossCalibrationPlateIDDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ID_DsErr_InvalidDataSource_DTOTypeNotMatch, "");
            }
            GlossCalibrationPlateID glossCalibrationPlateID = new GlossCalibrationPlateID(dtoV1.Value);
            return glossCalibrationPlateID;
        }

        public IGlossCalibrationPlateIDDTO ToDTO()
        {
            return new GlossCalibrationPlateIDDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
