using System;

using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Evaluation used while searching data with judgement condition.
    /// </summary>
    public class JudgementSearchEvaluationItem : ISearchEvaluationItem
    {
        #region Fields

        /// <summary>
        /// Holds the text reported through Value.
        /// </summary>
        private readonly string name;
        private readonly string value;
        private readonly Judgement judgementCondition;
        private IListItem originalItem;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"> Evaluation name. </param>
        /// <param name="condition"> Typical condition for this evaluation. </param>
        /// <param name="item"> Original evaluation item. </param>
        public JudgementSearchEvaluationItem(string name, Judgement condition, IListItem item)
        {
            this.name = name;
            this.judgementCondition = condition;
            this.value = name;
            // Goes through the private setter because UpdateOriginalItem replaces the item later.
            // The name and the judgement condition stay fixed for the life of the object.
            this.OriginalItem = item;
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
        public string Value { get { return this.value; }}

        /// <summary>
        /// Search condition of this evaluation.
        /// </summary>
        public Judgement JudgementSearchCondition
        {
            get { return this.judgementCondition; }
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
        public static JudgementSearchEvaluationItem FromDTO(IJudgementSearchEvaluationItemDTO dto)
        {
            if (dto == null)
            {
                // A null DTO is reported as unreadable data rather than as a
                // NullReferenceException. It uses the same message as a DTO of the wrong concrete
                // type.
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // Only the version 1 layout is understood, and any other version throws
            // NotImplementedException. A new DTO version needs its own branch here and a matching
            // FromDTO_Vn.
            if (dto.Version == 1)
            {
                return JudgementSearchEvaluationItem.FromDTO_V1(dto);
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
        public IJudgementSearchEvaluationItemDTO ToDTO()
        {
            // Always writes a version 1 DTO, so the result can be read back by FromDTO.
            // ToIListItemDTO is called on OriginalItem directly, so a null item throws here.
            return new JudgementSearchEvaluationItemDTO_V1(
                this.Name,
                this.JudgementSearchCondition,
                this.OriginalItem.ToIListItemDTO());
        }

        /// <summary>
        /// Generate a DTO as ISearchEvaluationDTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public ISearchEvaluationItemDTO ToISearchEvaluationDTO()
        {
            // The "as" cast gives null, not an exception, if the DTO type does not implement
            // ISearchEvaluationItemDTO.
            return this.ToDTO() as ISearchEvaluationItemDTO;
        }

        private static JudgementSearchEvaluationItem FromDTO_V1(IJudgementSearchEvaluationItemDTO dto)
        {
            // The version number alone is not relied on. The object must also be the concrete V1
            // type, or it is rejected as unreadable data.
            JudgementSearchEvaluationItemDTO_V1 v1 = dto as JudgementSearchEvaluationItemDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            return new JudgementSearchEvaluationItem(
                v1.Name,
                v1.JudgementSearchCondition,
                IListItemModelerFromDTO.FromDTO(v1.OriginalItem,null));
        }

        #endregion
        #endregion

        #region Helpers (IList)
        /// <summary>
        /// <see cref="ISearchEvaluationItem.UpdateOriginalItem(SignalColorListItem)"/>
        /// </summary>
        /// <param name="item"></param>
        public void UpdateOriginalItem(SignalColorListItem item)
        {
            // Only the item is swapped. The name and the condition keep their current values.
            this.OriginalItem = item;
        }
        #endregion
    }
}
