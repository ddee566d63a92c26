/*
 * Represents the illumination area setting as one of fourteen shared instances, one for each enum
 * value the class handles, Unknown included, with translated labels and version 1 DTO conversion.
 * Only the class itself can construct instances, so every value in use comes from the static
 * fields. FromDTO validates the DTO, dispatches on its version, checks for the concrete V1 type
 * and then maps the stored enum through CreateIlluminationArea back to the matching static
 * instance. ToDTO goes the other way and always writes V1 with the property code, scope and enum
 * value.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class IlluminationArea : PropertyBase<IlluminationAreaEnum>
    {
        /// <summary>
        /// These are the objects CreateIlluminationArea returns, so a deserialised value compared
        /// by reference against, for example, _20mm matches when the enum is _20mm.
        /// </summary>
        public static readonly IlluminationArea _7mm = new IlluminationArea(IlluminationAreaEnum._7mm);
        public static readonly IlluminationArea _11mm = new IlluminationArea(IlluminationAreaEnum._11mm);
        public static readonly IlluminationArea _20mm = new IlluminationArea(IlluminationAreaEnum._20mm);
        public static readonly IlluminationArea _28mm = new IlluminationArea(IlluminationAreaEnum._28mm);
        public static readonly IlluminationArea _30mm = new IlluminationArea(IlluminationAreaEnum._30mm);
        public static readonly IlluminationArea _34mm = new IlluminationArea(IlluminationAreaEnum._34mm);
        public static readonly IlluminationArea _5_7mm = new IlluminationArea(IlluminationAreaEnum._5_7mm);
        public static readonly IlluminationArea _3_5mm = new IlluminationArea(IlluminationAreaEnum._3_5mm);
        public static readonly IlluminationArea _254mm = new IlluminationArea(IlluminationAreaEnum._254mm);
        public static readonly IlluminationArea _16mm = new IlluminationArea(IlluminationAreaEnum._16mm);
        public static readonly IlluminationArea _8mm = new IlluminationArea(IlluminationAreaEnum._8mm);
        public static readonly IlluminationArea _4mm = new IlluminationArea(IlluminationAreaEnum._4mm);
        public static readonly IlluminationArea _24mm = new IlluminationArea(IlluminationAreaEnum._24mm);
        public static readonly IlluminationArea Unknown = new IlluminationArea(IlluminationAreaEnum.Unknown);

        /// <summary>
        /// Every enum value handled by the class has an entry here, so the DispString lookup
        /// succeeds for each static instance, Unknown included.
        /// </summary>
        private static readonly Dictionary<IlluminationAreaEnum, IDString> _idsDictionary =
            new Dictionary<IlluminationAreaEnum, IDString>()
            {
                {IlluminationAreaEnum.Unknown, (IDString)Resources.ID_IlluminationArea_Unknown}, // 未知
                {IlluminationAreaEnum._7mm, (IDString)Resources.ID_IlluminationArea_7mm}, // 7mm
                {IlluminationAreaEnum._11mm, (IDString)Resources.ID_IlluminationArea_11mm}, // 11mm
                {IlluminationAreaEnum._20mm, (IDString)Resources.ID_IlluminationArea_20mm}, // 20mm
                {IlluminationAreaEnum._28mm, (IDString)Resources.ID_IlluminationArea_28mm}, // 28mm
                {IlluminationAreaEnum._30mm, (IDString)Resources.ID_IlluminationArea_30mm}, // 30mm
                {IlluminationAreaEnum._34mm, (IDString)Resources.ID_IlluminationArea_34mm}, // 34mm
                {IlluminationAreaEnum._5_7mm, (IDString)Resources.ID_IlluminationArea_5_7mm}, // 5.7mm×7.5mm
                {IlluminationAreaEnum._3_5mm, (IDString)Resources.ID_IlluminationArea_3_5mm}, // 3.5mm×4.8mm
                {IlluminationAreaEnum._254mm, (IDString)Resources.ID_IlluminationArea_254mm}, // Ф25.4mm
                {IlluminationAreaEnum._16mm, (IDString)Resources.ID_IlluminationArea_16mm}, // 16mm
                {IlluminationAreaEnum._8mm, (IDString)Resources.ID_IlluminationArea_8mm}, // 8mm
                {IlluminationAreaEnum._4mm, (IDString)Resources.ID_IlluminationArea_4mm}, // 4mm
                {IlluminationAreaEnum._24mm, (IDString)Resources.ID_IlluminationArea_24mm} // 24mm
            };

        //--------------------------接口--------------------------
        public PropertyScope Scope { get { return PropertyScope.Component; } }

        //--------------------------成员--------------------------
        private IlluminationArea(IlluminationAreaEnum e)
            : base(PropertyCode.IlluminationArea, PropertyScope.Component, e)
        {
        }

        //--------------------------属性--------------------------
        public override string DispString
        {
            get
            {
                // The assert guards the indexer below, which would throw KeyNotFoundException for
                // a value missing from _idsDictionary.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value),
                    Resources.ID_AssertMessage, Resources.ID_IlluminationArea_ValueErrMsg);
                // The key is translated on every read rather than being stored in the instance.
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        //--------------------------操作--------------------------
        public static IlluminationArea FromDTO(IIlluminationAreaDTO dto)
        {
            // A null DTO is reported as invalid read data instead of failing with
            // NullReferenceException when Version is read.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("The DTO is null", "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            // Any version other than 1 reaches this throw, so a DTO written with another layout
            // cannot be read.
            throw new NotImplementedException();
        }
        private static IlluminationArea FromDTO_V1(IIlluminationAreaDTO dto)
        {
            // Version 1 alone is not enough: the object must also be the concrete
            // IlluminationAreaDTO_V1, or the type-mismatch error is thrown.
            IlluminationAreaDTO_V1 dtoV1 = dto as IlluminationAreaDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ID_DsErr_InvalidDataSource_DTOTypeNotMatch, "");
            }

            IlluminationArea illuminationArea = CreateIlluminationArea(dtoV1.Value);
            return illuminationArea;
        }
        private static IlluminationArea CreateIlluminationArea(IlluminationAreaEnum illuminationArea)
        {
            // Maps the stored enum back to its shared instance; for example, a DTO holding
            // IlluminationAreaEnum._16mm yields the _16mm field itself, not a copy. Case order
            // does not matter because each case matches a distinct member.
            switch (illuminationArea)
            {
                case IlluminationAreaEnum._28mm:
                    return _28mm;
                case IlluminationAreaEnum._11mm:
                    return _11mm;
                case IlluminationAreaEnum._5_7mm:
                    return _5_7mm;
                case IlluminationAreaEnum._3_5mm:
                    return _3_5mm;
                case IlluminationAreaEnum._254mm:
                    return _254mm;
                case IlluminationAreaEnum._16mm:
                    return _16mm;
                case IlluminationAreaEnum._8mm:
                    return _8mm;
                case IlluminationAreaEnum._4mm:
                    return _4mm;
                case IlluminationAreaEnum._30mm:
                    return _30mm;
                case IlluminationAreaEnum._20mm:
                    return _20mm;
                case IlluminationAreaEnum._7mm:
                    return _7mm;
                case IlluminationAreaEnum._34mm:
                    return _34mm;
                case IlluminationAreaEnum._24mm:
                    return _24mm;
                // Unknown is handled like any other value, so a DTO that recorded Unknown reads
                // back without error.
                case IlluminationAreaEnum.Unknown:
                    return Unknown;
                default:
                    // Reached only for a value outside the fourteen cases, such as an integer cast
                    // to the enum; the value is formatted into the resource message.
                    throw new ArgumentException(string.Format(Resources.ID_IlluminationArea_Err, illuminationArea));
            }
        }
        public IIlluminationAreaDTO ToDTO()
        {
            // Scope here binds to this class's own Scope property, which returns Component, the
            // same scope passed to the base constructor.
            return new IlluminationAreaDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
