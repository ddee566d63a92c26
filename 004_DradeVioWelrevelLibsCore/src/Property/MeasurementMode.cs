/*
 * Represents a component's measurement mode, such as color and gloss, color only, gloss only,
 * opacity or haze, as a fixed set of shared instances. A static table maps each mode to a resource
 * ID, which DispString asserts is present and then translates. Deserialization passes through
 * FromDTO, which rejects null and versions other than 1, then FromDTO_V1, which requires a
 * MeasurementModeDTO_V1, then CreateMeasurementMode, which returns the matching static instance.
 * ToDTO writes version 1 back.
 */
using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;


namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// A new mode needs a static field, a table entry and a switch case. Without all three, its
    /// display text or its deserialization fails.
    /// </summary>
    public class MeasurementMode : PropertyBase<MeasurementModeEnum>
    {
        public static readonly MeasurementMode UNKNOWN = new MeasurementMode(MeasurementModeEnum.Unknown);
        public static readonly MeasurementMode COLOR_AND_GLOSS = new MeasurementMode(MeasurementModeEnum.COLOR_AND_GLOSS);
        public static readonly MeasurementMode COLOR_ONLY = new MeasurementMode(MeasurementModeEnum.COLOR_ONLY);
        public static readonly MeasurementMode GLOSS_ONLY = new MeasurementMode(MeasurementModeEnum.GLOSS_ONLY);
        public static readonly MeasurementMode OPACITY = new MeasurementMode(MeasurementModeEnum.OPACITY);
        public static readonly MeasurementMode HAZE = new MeasurementMode(MeasurementModeEnum.HAZE);

        /// <summary>
        /// Built after the instances above, in textual order. The constructor never touches it, and
        /// DispString reads it only after type initialization has finished.
        /// </summary>
        private static readonly Dictionary<MeasurementModeEnum, IDString> _idsDictionary = new Dictionary<MeasurementModeEnum, IDString>
        {
            {MeasurementModeEnum.Unknown, (IDString) "ID_PROPERTY_MEASUREMENT_MODE_UNKNOWM"},
            {MeasurementModeEnum.COLOR_AND_GLOSS, (IDString) "ID_PROPERTY_MEASUREMENT_MODE_COLOR_AND_GLOSS"},
            {MeasurementModeEnum.COLOR_ONLY, (IDString) "ID_PROPERTY_MEASUREMENT_MODE_COLOR_ONLY"},
            {MeasurementModeEnum.GLOSS_ONLY, (IDString) "ID_PROPERTY_MEASUREMENT_MODE_GLOSS_ONLY"},
            {MeasurementModeEnum.OPACITY, (IDString) "ID_PROPERTY_MEASUREMENT_MODE_OPACITY"},
            {MeasurementModeEnum.HAZE, (IDString) "ID_PROPERTY_MEASUREMENT_MODE_HAZE"}
        };


        private MeasurementMode(MeasurementModeEnum e)
            : base(PropertyCode.MeasurementMode, PropertyScope.Component, e)
        {
        }

        public override String DispString
        {
            get
            {
                // A missing key reaches this assertion first. If the assertion lets execution
                // continue, the indexer below throws KeyNotFoundException.
                WelrevelAssert.Assert(
                    _idsDictionary.ContainsKey(Value),
                    "ERRO-98c1e19b-0f1f-4df8-8644-225424e39e13",
                    "Module did not assign converting, internal operation error.");
                return TheGlobalization.Default.T((IDString)_idsDictionary[Value]);
            }
        }

        public static MeasurementMode FromDTO(IMeasurementModeDTO dto)
        {
            if (dto == null)
                throw new InvalidReadDataApplicationException(typeof(MeasurementMode).Name, "Deserializing PropertyDTO received is null.");
            else if (dto.Version == 1)
                return FromDTO_V1(dto);
            else
                throw new NotImplementedException();
        }

        /// <summary>
        /// The concrete type check catches a DTO that reports version 1 but belongs to another
        /// class.
        /// </summary>
        private static MeasurementMode FromDTO_V1(IMeasurementModeDTO dto)
        {
            if (!(dto is MeasurementModeDTO_V1 dtoV1))
                throw new InvalidReadDataApplicationException(typeof(MeasurementMode).Name, "PropertyDTO version error.");

            return CreateMeasurementMode(dtoV1.Value);
        }

        private static MeasurementMode CreateMeasurementMode(MeasurementModeEnum measurementMode)
        {
            switch (measurementMode)
            {
                case MeasurementModeEnum.Unknown:
                    return UNKNOWN;
                case MeasurementModeEnum.COLOR_AND_GLOSS:
                    return COLOR_AND_GLOSS;
                case MeasurementModeEnum.COLOR_ONLY:
                    return COLOR_ONLY;
                case MeasurementModeEnum.GLOSS_ONLY:
                    return GLOSS_ONLY;
                case MeasurementModeEnum.OPACITY:
                    return OPACITY;
                case MeasurementModeEnum.HAZE:
                    return HAZE;
                // Any enum value without a case above ends here, for example an out-of-range
                // integer cast to the enum.
                default:
                    throw new ArgumentException(
                        $"MeasurementMode must be known, MeasurementMode == {measurementMode}.");
            }
        }

        /// <summary>
        /// Scope and ID come from the base class. Value alone decides which instance FromDTO later
        /// returns.
        /// </summary>
        public IMeasurementModeDTO ToDTO()
        {
            return new MeasurementModeDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
