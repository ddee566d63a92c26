/*
 * Implements a list item that holds no data: Id is 0, it cannot be judged, each of the four
 * display methods returns the translated "--", and evaluation, serial-print setting and DTO
 * conversion throw NotSupportedException.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using System;

    internal class NullListItem : IListItem
    {
        public int Id => 0;

        public ListItemScope Scope => ListItemScope.Data;

        public bool IsJudgeable => false;

        /// <summary>
        /// Since this.Id is 0, this returns other.Id. For example, an item with Id 5 gives 5, so
        /// this item compares as greater than it. A null other throws.
        /// </summary>
        public int CompareTo(IListItem other)
        {
            return other.Id - this.Id;
        }

        public IListItem DeepClone()
        {
            return new NullListItem();
        }

        public IEvaluationResult Dispatch(Evaluator e)
        {
            throw new NotSupportedException();
        }

        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            throw new NotSupportedException();
        }

        public string DispString()
        {
            return TheGlobalization.Default.T("--");
        }

        public string DispString_InstrumentDisplay()
        {
            return TheGlobalization.Default.T("--");
        }

        public string DispString_Selected()
        {
            return TheGlobalization.Default.T("--");
        }

        public string DispString_SerialPrint()
        {
            return TheGlobalization.Default.T("--");
        }

        /// <summary>
        /// True only for another item whose Id is also 0.
        /// </summary>
        public bool Equals(IListItem other)
        {
            return this.CompareTo(other) == 0;
        }

        public void SetDispstrSerialPrint(string dispstr)
        {
            throw new NotSupportedException();
        }

        public IListItemDTO ToIListItemDTO()
        {
            throw new NotSupportedException();
        }
    }
}
