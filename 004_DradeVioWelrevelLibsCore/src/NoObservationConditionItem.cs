/*
 * Stands for the absence of an observation condition. Its observer, illuminant and user illuminant
 * read as fixed Unknown, NONE and null, and writes to them are ignored. ToDTO records those fixed
 * values, and FromDTO checks only the DTO's version and type before it builds a new instance.
 * DeepClone and Equals treat every instance as the same condition.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class NoObservationConditionItem : ObservationConditionItem
    {
        public static NoObservationConditionItem DefaultNoObservationConditionItem
        {
            get
            {
                return new NoObservationConditionItem();
            }
        }

        public override ObserverEnum Observer
        {
            get
            {
                // The empty setter discards writes, so an object initializer that sets Observer
                // still reads back as Unknown.
                return ObserverEnum.Unknown;
            }
            set
            {

            }
        }

        public override IlluminantEnum Illuminant
        {
            get
            {
                return IlluminantEnum.NONE;
            }
            set
            {

            }
        }

        public override UserIlluminantDocumentData UserIlluminant
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public static NoObservationConditionItem FromDTO(INoObservationConditionItemDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException("dto");
            }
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
        /// True for any instance of this type and false for any other item, including null, which
        /// is not an instance of it.
        /// </summary>
        public bool Equals(ObservationConditionItem other)
        {
            return other is NoObservationConditionItem ? true : false;
        }

        public INoObservationConditionItemDTO ToDTO()
        {
            // The DTO receives only the fixed values, so any two instances write the same DTO.
            return new NoObservationConditionItemDTO_V1(
                Observer,
                Illuminant,
                UserIlluminant
            );
        }
        public ObservationConditionItem DeepClone()
        {
            // Returns the same instance rather than a copy, because the three overridden
            // properties ignore writes.
            return this;
        }

        public string DispString()
        {
            return "";
        }

        private static NoObservationConditionItem FromDTO_V1(INoObservationConditionItemDTO dto)
        {
            var dtoV1 = dto as NoObservationConditionItemDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidCastException("dto is broken");
            }

            // The DTO's stored values are not read, since the getters return fixed values anyway.
            var createDto = new NoObservationConditionItem();

            return createDto;
        }
    }
}
