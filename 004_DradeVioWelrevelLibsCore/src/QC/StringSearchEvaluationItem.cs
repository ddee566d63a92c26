using System;

using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
	/// <summary>
	/// Evaluation used while searching data with string values.
	/// </summary>
    public class StringSearchEvaluationItem : ISearchEvaluationItem
    {
        #region Fields

        private readonly string name;
        private readonly string value;
        private readonly StringSearchCondition condition;
        private readonly IListItem item;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"> Evaluation name. </param>
        /// <param name="value"> Evaluation value. </param>
        /// <param name="condition"> Typical condition for this evaluation. </param>
        /// <param name="item"> Original evaluation item. </param>
        public StringSearchEvaluationItem(string name, string value, StringSearchCondition condition, IListItem item)
        {
            this.name = name;

            // A null value is stored as an empty string, so Value is never null. Callers and ToDTO
            // can then use it without a null check.
            if (value == null)
            {
                this.value = string.Empty;
            }
            else
            {
                this.value = value;
            }

            this.condition = condition;
            // This item has no setter and no update method, so it stays the same once the object
            // is built.
            this.item = item;
        }

        /// <summary>
        /// Builds a blank criterion for the item: empty name and value, with Contain as the
        /// condition.
        /// </summary>
        public StringSearchEvaluationItem(IListItem item)
        {
            this.name = string.Empty;
            this.value = string.Empty;
            this.condition = StringSearchCondition.Contain;
            this.item = item;
        }
        #endregion
        #region Properties

        /// <summary>
        /// <see cref="ISearchEvaluationItem.Name"/>
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// <see cref="ISearchEvaluationItem.Value"/>
        /// </summary>
        public string Value
        {
            get { return this.value; }
        }

        /// <summary>
        /// Search condition of this evaluation.
        /// </summary>
        public StringSearchCondition StringSearchCondition
        {
            get { return this.condition; }
        }

        /// <summary>
        /// <see cref="ISearchEvaluationItem.OriginalItem"/>
        /// </summary>
        public IListItem OriginalItem 
        { 
            get { return this.item; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generate an object from the DTO.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>Generated object.</returns>
        public static StringSearchEvaluationItem FromDTO(IStringSearchEvaluationItemDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // Only version 1 is understood, and other versions throw NotImplementedException. Add
            // a branch here whenever a new DTO version appears.
            if (dto.Version == 1)
            {
                return StringSearchEvaluationItem.FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        #region DTO converter

        /// <summary>
        /// Generate a DTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public IStringSearchEvaluationItemDTO ToDTO()
        {
            // Always produces version 1. ToIListItemDTO is called on OriginalItem directly, so a
            // null item throws.
            return new StringSearchEvaluationItemDTO_V1(
                this.Name,
                this.Value,
                this.StringSearchCondition,
                this.OriginalItem.ToIListItemDTO());
        }

        /// <summary>
        /// Generate a DTO as ISearchEvaluationDTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public ISearchEvaluationItemDTO ToISearchEvaluationDTO()
        {
            // The "as" cast gives null, not an exception, if the DTO does not implement
            // ISearchEvaluationItemDTO.
            return this.ToDTO() as ISearchEvaluationItemDTO;
        }
        private static StringSearchEvaluationItem FromDTO_V1(IStringSearchEvaluationItemDTO dto)
        {
            // The DTO must be the concrete V1 class, whatever its Version reports. Any other type
            // is treated as unreadable data.
            StringSearchEvaluationItemDTO_V1 v1 = dto as StringSearchEvaluationItemDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // A null Value in the DTO becomes an empty string through the main constructor.
            return new StringSearchEvaluationItem(
                v1.Name, 
                v1.Value,
                v1.StringSearchCondition,
                IListItemModelerFromDTO.FromDTO(v1.OriginalItem,null));
        }

        #endregion

        #endregion
    }
}
