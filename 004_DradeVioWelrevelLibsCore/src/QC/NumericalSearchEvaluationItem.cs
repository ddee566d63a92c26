using System;

using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
	/// <summary>
	/// Evaluation used while searching data with numerical values.
	/// </summary>
    public class NumericalSearchEvaluationItem : ISearchEvaluationItem
    {
        #region Fields

        private readonly string name;
        private readonly double? lower;
        private readonly double? upper;
        private IListItem originalItem;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"> Evaluation name. </param>
        /// <param name="lower"> Lower limit. </param>
        /// <param name="upper"> Upper limit. </param>
        /// <param name="item"> Original evaluation item. </param>
        public NumericalSearchEvaluationItem(string name, double? lower, double? upper, IListItem item)
        {
            this.name = name;
            // Both limits are nullable and stored as given. No ordering between lower and upper is
            // checked, so lower may exceed upper.
            this.upper = upper;
            this.lower = lower;
            // Goes through the private setter so UpdateOriginalItem can replace the item later.
            this.OriginalItem = item;
        }

        #endregion
        #region Properties

        /// <summary>
        /// <see cref="ISearchEvaluationItem.Name"/>
        /// </summary>
        public string Name { get { return this.name; }}

        /// <summary>
        /// Lower limit of this numerical value.
        /// </summary>
        public double? Lower
        {
            get { return this.lower; }
        }

        /// <summary>
        /// Upper limit of this numerical value.
        /// </summary>
        public double? Upper
        {
            get { return this.upper; }
        }

        /// <summary>
        /// <see cref="ISearchEvaluationItem.OriginalItem"/>
        /// </summary>
        public IListItem OriginalItem 
        { 
            get 
            { 
                return this.originalItem; 
            }
            private set
            {
                this.originalItem = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generate an object from the DTO.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>Generated object.</returns>
        public static NumericalSearchEvaluationItem FromDTO(INumericalSearchEvaluationItemDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // Only version 1 is understood, and other versions throw NotImplementedException.
            if (dto.Version == 1)
            {
                return NumericalSearchEvaluationItem.FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        /// <summary>
        /// <see cref="ISearchEvaluationItem.UpdateOriginalItem(SignalColorListItem)"/>
        /// </summary>
        /// <param name="item"></param>
        public void UpdateOriginalItem(SignalColorListItem item)
        {
            // Only the item changes. The name and both limits keep their values.
            this.OriginalItem = item;
        }
        #region DTO converter
        /// <summary>
        /// Generate a DTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public INumericalSearchEvaluationItemDTO ToDTO()
        {
            // Always writes version 1. Null limits are passed through as null, and a null
            // OriginalItem throws at ToIListItemDTO.
            return new NumericalSearchEvaluationItemDTO_V1(
                this.Name,
                this.Lower,
                this.Upper,
                this.OriginalItem.ToIListItemDTO());
        }

        /// <summary>
        /// Generate a DTO as ISearchEvaluationDTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public ISearchEvaluationItemDTO ToISearchEvaluationDTO()
        {
            return this.ToDTO() as ISearchEvaluationItemDTO;
        }

        private static NumericalSearchEvaluationItem FromDTO_V1(INumericalSearchEvaluationItemDTO dto)
        {
            // The DTO must be the concrete V1 class. Otherwise it is rejected as unreadable data
            // even when Version is 1.
            NumericalSearchEvaluationItemDTO_V1 v1 = dto as NumericalSearchEvaluationItemDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            return new NumericalSearchEvaluationItem(
                v1.Name,
                v1.Lower,
                v1.Upper,
                IListItemModelerFromDTO.FromDTO(v1.OriginalItem,null));
        }

        #endregion

        #endregion
    }
}
