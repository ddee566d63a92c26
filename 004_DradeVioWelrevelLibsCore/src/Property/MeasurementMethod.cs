/*
 * Represents a component's measurement method as one of two shared instances, contact or
 * non-contact. Each instance holds its own resource ID for display text instead of using a lookup
 * table. Deserialization runs FromDTO, FromDTO_V1 and CreateMeasurementMethod to return one of
 * these two objects, and ToDTO writes a version 1 DTO back.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class MeasurementMethod : PropertyBase<MeasurementMethodEnum>
    {
        public static readonly MeasurementMethod NonContact = new MeasurementMethod(MeasurementMethodEnum.NON_CONTACT, (IDString)"ID_PROPERTY_MEASUREMENT_NON_CONTECT");
        public static readonly MeasurementMethod Contact = new MeasurementMethod(MeasurementMethodEnum.CONTACT, (IDString)"ID_PROPERTY_MEASUREMENT_CONTECT");

        private IDString _idstring = (IDString)"";

        /// <summary>
        /// The constructor is private, so NonContact and Contact are the only instances. The id
        /// given here replaces the field's initial value and is what DispString translates.
        /// </summary>
        private MeasurementMethod(MeasurementMethodEnum value, IDString id)
            : base(PropertyCode.MeasurementMethod, PropertyScope.Component, value)
        {
            _idstring = id;
        }

        public override String DispString
        {
            get
            {
                return TheGlobalization.Default.T((IDString)_idstring.Value);
            }
        }

        /// <summary>
        /// A null DTO, or a version other than 1, throws before any value is read.
        /// </summary>
        public static MeasurementMethod FromDTO(IMeasurementMethodDTO dto)
        {
            if (dto == null)
                throw new InvalidReadDataApplicationException(typeof(MeasurementMethod).Name, "Deserializing PropertyDTO received is null.");
            else if (dto.Version == 1)
                return FromDTO_V1(dto);
            else
                throw new NotImplementedException();
        }

        private static MeasurementMethod FromDTO_V1(IMeasurementMethodDTO dto)
        {
            if (!(dto is MeasurementMethodDTO_V1 dtoV1))
                throw new InvalidReadDataApplicationException(typeof(MeasurementMethod).Name, "PropertyDTO version error.");

            return CreateMeasurementMethod(dtoV1.Value);
        }

        /// <summary>
        /// Returns one of the two shared instances. Any other enum value raises ArgumentException,
        /// which also rejects it during deserialization.
        /// </summary>
        private static MeasurementMethod CreateMeasurementMethod(MeasurementMethodEnum measurementMethod)
        {
            switch (measurementMethod)
            {
                case MeasurementMethodEnum.NON_CONTACT:
                    return NonContact;
                case MeasurementMethodEnum.CONTACT:
                    return Contact;

                default:
                    throw new ArgumentException(
                        $"MeasurementMethod must be known, MeasurementMethod == {measurementMethod}.");
            }
        }

        public IMeasurementMethodDTO ToDTO()
        {
            return new MeasurementMethodDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
