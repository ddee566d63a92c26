/*
 * Implements a list item that shows a sample's data tags, with the fixed Id 9508, data scope and
 * no judging. Dispatch passes this item to the matching Evaluator overload, which can call back
 * into Evaluate. Evaluate with a target and sample joins the tag names, while the row-indexed
 * overload always returns the shared not-available result. The item holds no state, so DeepClone,
 * FromDTO_V1 and ToIListItemDTO simply build fresh instances.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class DataTagListItem : ISpecialListItem
    {
        public DataTagListItem()
        {
            
        }

        public int Id => 9508;

        public ListItemScope Scope => ListItemScope.Data;

        public bool IsJudgeable => false;

        /// <summary>
        /// Null raises ArgumentNullException and any Version other than 1 raises
        /// NotImplementedException.
        /// </summary>
        public static DataTagListItem FromDTO(IDataTagListItemDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException("IDataTagListItemDTO");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Orders items by Id difference: against an item with Id 9500 this returns 8, so this item
        /// sorts after it. A null other throws.
        /// </summary>
        public int CompareTo(IListItem other)
        {
            return Id - other.Id;
        }

        public IListItem DeepClone()
        {
            return new DataTagListItem();
        }

        public IEvaluationResult Dispatch(Evaluator e)
        {
            return e.Evaluate(this);
        }

        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate(this, sRow, tRow);
        }

        public string DispString()
        {
            return TheGlobalization.Default.T(IDString.DATATAG_NAME);
        }

        public string DispString_InstrumentDisplay()
        {
            throw new NotImplementedException();
        }

        public string DispString_Selected()
        {
            return TheGlobalization.Default.T(IDString.DATATAG_TEMPLATE_NAME);
        }

        public string DispString_SerialPrint()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Falls through to object reference equality, so two separately created instances,
        /// including one and its DeepClone, are not equal.
        /// </summary>
        public bool Equals(IListItem other)
        {
            return base.Equals(other);
        }

        /// <summary>
        /// Tags named "A" and "B" yield "A, B"; a sample with no tags yields the shared
        /// NotAvailableEvaluationResult instance.
        /// </summary>
        public IEvaluationResult Evaluate(Target t, Sample s)
        {
            if(s.DataTags.DataTags.Any())
            {
                return new StringEvaluationResult(string.Join(", ", s.DataTags.DataTags.Select(i=>i.Name)));
            }
            else
            {
                return NotAvailableEvaluationResult.TheInstance;
            }
        }

        public IEvaluationResult Evaluate(Target t, Sample s, int sRow, int tRow)
        {
            return NotAvailableEvaluationResult.TheInstance;
        }

        public void SetDispstrSerialPrint(string dispstr)
        {
        }

        public IListItemDTO ToIListItemDTO()
        {
            return new DataTagListItemDTO_V1();
        }

        /// <summary>
        /// A DTO reporting Version 1 but of another concrete type throws
        /// InvalidReadDataApplicationException.
        /// </summary>
        static DataTagListItem FromDTO_V1(IDataTagListItemDTO dto)
        {
            if (dto is DataTagListItemDTO_V1)
            {
                return new DataTagListItem();
            }

            throw new InvalidReadDataApplicationException("IDataTagListItemDTO", "");
        }
    }
}
