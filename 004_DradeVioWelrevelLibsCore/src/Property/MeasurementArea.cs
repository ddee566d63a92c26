/*
 * Represents a component's measurement area as a closed set of shared instances, one static field
 * per enum value, so code passes these objects around instead of building new ones. Display text
 * comes from a static table that maps each value to a resource ID, and DispString asks the default
 * globalization to translate that ID on each read. Deserialization runs FromDTO, which checks for
 * null and the version, then FromDTO_V1, which checks the concrete DTO type, then
 * CreateMeasurementArea, which returns the matching static instance. ToDTO writes the object back
 * as a version 1 DTO, so a round trip ends at the same shared object.
 */
using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// The constructor is private, so the static fields below are the only instances. Adding an
    /// area needs three things: a field here, an entry in _idsDictionary and a case in
    /// CreateMeasurementArea. Without them, display or deserialization of that value fails.
    /// </summary>
    public class MeasurementArea : PropertyBase<MeasurementAreaEnum>
    {
        /// <summary>
        /// Static readonly fields are initialized in textual order, so these instances are built
        /// before _idsDictionary exists. This works only because the constructor never reads the
        /// table.
        /// </summary>
        public static readonly MeasurementArea Unknown = new MeasurementArea(MeasurementAreaEnum.Unknown);

        public static readonly MeasurementArea _6mm = new MeasurementArea(MeasurementAreaEnum._6mm);
        public static readonly MeasurementArea _7mm = new MeasurementArea(MeasurementAreaEnum._7mm);
        public static readonly MeasurementArea _8mm = new MeasurementArea(MeasurementAreaEnum._8mm);
        public static readonly MeasurementArea _12mm = new MeasurementArea(MeasurementAreaEnum._12mm);
        public static readonly MeasurementArea _17mm = new MeasurementArea(MeasurementAreaEnum._17mm);
        public static readonly MeasurementArea _20mm = new MeasurementArea(MeasurementAreaEnum._20mm);
        public static readonly MeasurementArea About_17mm = new MeasurementArea(MeasurementAreaEnum.About_17mm);
        public static readonly MeasurementArea About_20mm = new MeasurementArea(MeasurementAreaEnum.About_20mm);
        public static readonly MeasurementArea _50mm = new MeasurementArea(MeasurementAreaEnum._50mm);

        /// <summary>
        /// Fields, table entries and switch cases are matched by enum value, not by position, so
        /// their order in each place can differ freely.
        /// </summary>
        public static readonly MeasurementArea XUSAV_075_1mm = new MeasurementArea(MeasurementAreaEnum.XUSAV_075_1mm);
        public static readonly MeasurementArea USAV_1_3mm = new MeasurementArea(MeasurementAreaEnum.USAV_1_3mm);
        public static readonly MeasurementArea USAV_24mm = new MeasurementArea(MeasurementAreaEnum.USAV_24mm);
        public static readonly MeasurementArea USAV = new MeasurementArea(MeasurementAreaEnum.USAV);
        public static readonly MeasurementArea SAV_3mm = new MeasurementArea(MeasurementAreaEnum.SAV_3mm);
        public static readonly MeasurementArea SAV_4mm = new MeasurementArea(MeasurementAreaEnum.SAV_4mm);
        public static readonly MeasurementArea SAV_1_3mm = new MeasurementArea(MeasurementAreaEnum.SAV_1_3mm);
        public static readonly MeasurementArea SAV_3_5mm = new MeasurementArea(MeasurementAreaEnum.SAV_3_5mm);
        public static readonly MeasurementArea MAV_8mm = new MeasurementArea(MeasurementAreaEnum.MAV_8mm);
        public static readonly MeasurementArea MAV_10mm = new MeasurementArea(MeasurementAreaEnum.MAV_10mm);
        public static readonly MeasurementArea MAV_10_7mm = new MeasurementArea(MeasurementAreaEnum.MAV_10_7mm);
        public static readonly MeasurementArea MAV_10_8mm = new MeasurementArea(MeasurementAreaEnum.MAV_10_8mm);
        public static readonly MeasurementArea LAV_254mm = new MeasurementArea(MeasurementAreaEnum.LAV_254mm);
        public static readonly MeasurementArea LMAV_16mm = new MeasurementArea(MeasurementAreaEnum.LMAV_16mm);
        public static readonly MeasurementArea LAV_30mm = new MeasurementArea(MeasurementAreaEnum.LAV_30mm);

        public static readonly MeasurementArea CT_LAV = new MeasurementArea(MeasurementAreaEnum.CT_LAV);
        public static readonly MeasurementArea CT_MAV = new MeasurementArea(MeasurementAreaEnum.CT_MAV);
        public static readonly MeasurementArea CT_SAV = new MeasurementArea(MeasurementAreaEnum.CT_SAV);
        public static readonly MeasurementArea CT_LMAV = new MeasurementArea(MeasurementAreaEnum.CT_LMAV);
        public static readonly MeasurementArea CT_USAV = new MeasurementArea(MeasurementAreaEnum.CT_USAV);
        public static readonly MeasurementArea CT_XUSAV = new MeasurementArea(MeasurementAreaEnum.CT_XUSAV);

        /// <summary>
        /// Maps each area value to the resource ID that DispString passes to the translator. A
        /// Dictionary initializer calls Add, so a repeated key would throw during type
        /// initialization and make the whole class unusable. Two keys may share one ID, and then
        /// both show the same text.
        /// </summary>
        private static readonly Dictionary<MeasurementAreaEnum, IDString> _idsDictionary =
            new Dictionary<MeasurementAreaEnum, IDString>
            {
                {Property.MeasurementAreaEnum.Unknown, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_UNKNOWN"},
                
                {Property.MeasurementAreaEnum._6mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_6mm"},
                {Property.MeasurementAreaEnum._7mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_7mm"},
                {Property.MeasurementAreaEnum._8mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_8mm"},
                {Property.MeasurementAreaEnum._12mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_12mm"},
                {Property.MeasurementAreaEnum._17mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_17mm"},
                {Property.MeasurementAreaEnum.About_17mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_About_17mm"},
                {Property.MeasurementAreaEnum._20mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_20mm"},
                {Property.MeasurementAreaEnum.About_20mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_About_20mm"},
                {Property.MeasurementAreaEnum._50mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_50mm"},
                
                {Property.MeasurementAreaEnum.XUSAV_075_1mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_XUSAV_075_1mm"},
                {Property.MeasurementAreaEnum.USAV, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_USAV"},
                {Property.MeasurementAreaEnum.USAV_1_3mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_USAV_1_3mm"},
                {Property.MeasurementAreaEnum.USAV_24mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_USAV_24mm"},
                
                {Property.MeasurementAreaEnum.SAV_3mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_SAV_3mm"},
                {Property.MeasurementAreaEnum.SAV_4mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_SAV_4mm"},
                {Property.MeasurementAreaEnum.SAV_1_3mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_SAV_1_3mm"},
                {Property.MeasurementAreaEnum.SAV_3_5mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_SAV_3_5mm"},
                
                {Property.MeasurementAreaEnum.MAV_8mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_MAV_8mm"},
                {Property.MeasurementAreaEnum.MAV_10mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_MAV_10mm"},
                {Property.MeasurementAreaEnum.MAV_10_7mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_MAV_10_7mm"},
                {Property.MeasurementAreaEnum.MAV_10_8mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_MAV_10_8mm"},
                {Property.MeasurementAreaEnum.LAV_254mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_LAV_254mm"},
                {Property.MeasurementAreaEnum.LMAV_16mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_LMAV_16mm"},
                {Property.MeasurementAreaEnum.LAV_30mm, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_LAV_30mm"},
                
                {Property.MeasurementAreaEnum.CT_LAV, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_CT_LAV"},
                {Property.MeasurementAreaEnum.CT_MAV, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_CT_MAV"},
                {Property.MeasurementAreaEnum.CT_SAV, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_CT_SAV"},
                {Property.MeasurementAreaEnum.CT_LMAV, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_CT_LMAV"},
                {Property.MeasurementAreaEnum.CT_USAV, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_USAV"},
                {Property.MeasurementAreaEnum.CT_XUSAV, (IDString)"ID_PROPERTY_MEASUREMENT_AREA_CT_XUSAV"}
            };

        /// <summary>
        /// Returns Component, the same scope the constructor passes to the base class. ToDTO reads
        /// this property when it writes the DTO.
        /// </summary>
        public PropertyScope Scope => PropertyScope.Component;

        /// <summary>
        /// Every instance gets PropertyCode.MeasurementArea and component scope; only the enum
        /// value differs between instances.
        /// </summary>
        private MeasurementArea(MeasurementAreaEnum e) 
            : base(PropertyCode.MeasurementArea, PropertyScope.Component, e)
        {
        }

        /// <summary>
        /// Looks up the resource ID for Value and asks the default globalization for its
        /// translation on every read. The text is not stored at construction.
        /// </summary>
        public override String DispString
        {
            get
            {
                // Guards the lookup below. If the assertion lets execution continue with a missing
                // key, the Dictionary indexer throws KeyNotFoundException.
                WelrevelAssert.Assert(
                    _idsDictionary.ContainsKey(Value),
                    "ERRO-98c1e19b-0f1f-4df8-8644-225424e39e13",
                    "Module did not assign converting, internal operation error.");
                return TheGlobalization.Default.T((IDString)_idsDictionary[Value]);
            }
        }

        /// <summary>
        /// Entry point for deserialization. A null DTO raises InvalidReadDataApplicationException,
        /// version 1 goes to FromDTO_V1, and any other version, for example 2, raises
        /// NotImplementedException. Supporting a new version therefore means adding a branch here.
        /// </summary>
        public static MeasurementArea FromDTO(IMeasurementAreaDTO dto)
        {
            if (dto == null)
                throw new InvalidReadDataApplicationException(typeof(MeasurementArea).Name, "Deserializing PropertyDTO received is null.");
            else if (dto.Version == 1)
                return FromDTO_V1(dto);
            else
                throw new NotImplementedException();
        }

        /// <summary>
        /// The version number alone is not enough. A DTO that reports version 1 but is not a
        /// MeasurementAreaDTO_V1 is rejected as a version error before its Value is read.
        /// </summary>
        private static MeasurementArea FromDTO_V1(IMeasurementAreaDTO dto)
        {
            if (!(dto is MeasurementAreaDTO_V1 dtoV1))
                throw new InvalidReadDataApplicationException(typeof(MeasurementArea).Name, "PropertyDTO version error.");

            return CreateMeasurementArea(dtoV1.Value);
        }

        /// <summary>
        /// Maps an enum value to its shared static instance. Deserializing never creates a new
        /// object, so a result compares equal by reference to the matching static field.
        /// </summary>
        private static MeasurementArea CreateMeasurementArea(MeasurementAreaEnum measurementArea)
        {
            switch (measurementArea)
            {
                case MeasurementAreaEnum.Unknown:
                    return Unknown;
                case MeasurementAreaEnum._7mm:
                    return _7mm;
                case MeasurementAreaEnum._8mm:
                    return _8mm;
                case MeasurementAreaEnum._50mm:
                    return _50mm;
                case MeasurementAreaEnum.XUSAV_075_1mm:
                    return XUSAV_075_1mm;
                case MeasurementAreaEnum.USAV_1_3mm:
                    return USAV_1_3mm;
                case MeasurementAreaEnum.USAV_24mm:
                    return USAV_24mm;
                case MeasurementAreaEnum.USAV:
                    return USAV;
                case MeasurementAreaEnum.SAV_3mm:
                    return SAV_3mm;
                case MeasurementAreaEnum.SAV_4mm:
                    return SAV_4mm;
                case MeasurementAreaEnum.SAV_1_3mm:
                    return SAV_1_3mm;
                case MeasurementAreaEnum.SAV_3_5mm:
                    return SAV_3_5mm;
                case MeasurementAreaEnum.MAV_8mm:
                    return MAV_8mm;
                case MeasurementAreaEnum.MAV_10mm:
                    return MAV_10mm;
                case MeasurementAreaEnum.MAV_10_7mm:
                    return MAV_10_7mm;
                case MeasurementAreaEnum.MAV_10_8mm:
                    return MAV_10_8mm;
                case MeasurementAreaEnum.LAV_254mm:
                    return LAV_254mm;
                case MeasurementAreaEnum.LMAV_16mm:
                    return LMAV_16mm;
                case MeasurementAreaEnum.LAV_30mm:
                    return LAV_30mm;
                case MeasurementAreaEnum._6mm:
                    return _6mm;
                case MeasurementAreaEnum._12mm:
                    return _12mm;
                case MeasurementAreaEnum._17mm:
                    return _17mm;
                case MeasurementAreaEnum._20mm:
                    return _20mm;
                case MeasurementAreaEnum.About_17mm:
                    return About_17mm;
                case MeasurementAreaEnum.About_20mm:
                    return About_20mm;
                case MeasurementAreaEnum.CT_LAV:
                    return CT_LAV;
                case MeasurementAreaEnum.CT_LMAV:
                    return CT_LMAV;
                case MeasurementAreaEnum.CT_MAV:
                    return CT_MAV;
                case MeasurementAreaEnum.CT_USAV:
                    return CT_USAV;
                case MeasurementAreaEnum.CT_SAV:
                    return CT_SAV;
                case MeasurementAreaEnum.CT_XUSAV:
                    return CT_XUSAV;
                // Reached for a value with no case above, such as an integer cast to the enum that
                // names no member. The value is written into the exception message.
                default:
                    throw new ArgumentException(
                        $"MeasurementArea must be known, MeasurementArea == {measurementArea}.");
            }
        }

        /// <summary>
        /// Writes ID, Scope and Value into a version 1 DTO. FromDTO turns such a DTO back into the
        /// same static instance, because FromDTO_V1 accepts MeasurementAreaDTO_V1 and only Value
        /// decides the result.
        /// </summary>
        public IMeasurementAreaDTO ToDTO()
        {
            return new MeasurementAreaDTO_V1(ID, Scope, Value);
        }

        /// <summary>
        /// The as cast yields null instead of throwing if the DTO object does not implement
        /// IPropertyDTO.
        /// </summary>
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
