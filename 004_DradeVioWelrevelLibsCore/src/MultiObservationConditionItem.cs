/*
 * Pairs one observation condition (observer, illuminant and optional user illuminant) with a flag,
 * and turns that pair into display text and a version 1 DTO and back. DeepClone copies the pair so
 * the clone's condition is separate from the original's. DefaultObservationConditionItem gives a
 * 10 degree observer under D65 with the flag set.
 */
using System;

using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class MultiObservationConditionItem
    {
        public MultiObservationConditionItem()
        {
        }

        /// <summary>
        /// Stores the given item as it is, without cloning it.
        /// </summary>
        public MultiObservationConditionItem(ObservationConditionItem observationCondition, bool isObservationCondition)
        {
            this.ObservationConditionItem = observationCondition;
            this.IsObservationCondition = isObservationCondition;
        }

        private ObservationConditionItem _observationCondition;
        public ObservationConditionItem ObservationConditionItem
        {
            get
            {
                return this._observationCondition;
            }
            set
            {
                this._observationCondition = value;
            }
        }
        private bool _isObservationCondition;
        public bool IsObservationCondition
        {
            get
            {
                return this._isObservationCondition;
            }
            set
            {
                this._isObservationCondition = value;
            }
        }

        public static MultiObservationConditionItem FromDTO(IMultiObservationConditionItemDTO dto)
        {
            if (dto == null)
            {
                // Unlike the other readers in this library, a null DTO throws
                // ArgumentNullException here.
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

        public IMultiObservationConditionItemDTO ToDTO()
        {
            // The item is passed to the DTO as it is, not cloned first.
            return new MultiObservationConditionItemDTO_V1(
                this.ObservationConditionItem,
                this.IsObservationCondition
            );
        }

        /// <summary>
        /// The ObservationConditionItem is cloned too, so changing the clone's item does not change
        /// the original's.
        /// </summary>
        public MultiObservationConditionItem DeepClone()
        {
            // MemberwiseClone copies the flag. The item is then replaced by its own deep clone,
            // and the null-conditional keeps a null item null.
            var clone = (MultiObservationConditionItem)this.MemberwiseClone();
            clone.ObservationConditionItem = this.ObservationConditionItem?.DeepClone();
            return clone;
        }

        public string DispString()
        {
            // Needs a non-null item. A USER illuminant shows the user illuminant's name instead of
            // the enum text, for example "10° MyLamp" with whatever text the observer's DispString
            // gives.
            if (this.ObservationConditionItem.Illuminant == IlluminantEnum.USER)
            {
                return $"{this.ObservationConditionItem.Observer.DispString()} {GetUserIlluminantName()}";
            }
            return $"{this.ObservationConditionItem.Observer.DispString()} {this.ObservationConditionItem.Illuminant.DispString()}";
        }

        public bool HasUserIlluminant()
        {
            // Needs a non-null item, like DispString.
            return this.ObservationConditionItem.Illuminant == IlluminantEnum.USER;
        }

        private static MultiObservationConditionItem FromDTO_V1(IMultiObservationConditionItemDTO dto)
        {
            var dtoV1 = dto as MultiObservationConditionItemDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidCastException("dto is broken");
            }

            // The DTO's item is taken over directly, not cloned.
            var createDto = new MultiObservationConditionItem()
            {
                ObservationConditionItem = dtoV1.ObservationConditionItem,
                IsObservationCondition = dtoV1.IsObservationCondition
            };

            return createDto;
        }

        private string GetUserIlluminantName()
        {
            // With no user illuminant the name is empty, so DispString then ends with the observer
            // text and a trailing space.
            if (this.ObservationConditionItem.UserIlluminant == null)
            {
                return string.Empty;
            }
            return this.ObservationConditionItem.UserIlluminant.Name;
        }

        /// <summary>
        /// Builds a new instance on each get, so a caller that changes the result leaves later
        /// defaults unchanged.
        /// </summary>
        public static MultiObservationConditionItem DefaultObservationConditionItem
        {
            get
            {
                return new MultiObservationConditionItem
                {
                    ObservationConditionItem = new ObservationConditionItem
                    {
                        Observer = ObserverEnum.Deg10,
                        Illuminant = IlluminantEnum.D65,
                        UserIlluminant = null
                    },
                    IsObservationCondition = true,
                };
            }
        }
    }
}
