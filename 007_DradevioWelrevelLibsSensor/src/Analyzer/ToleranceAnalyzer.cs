/*
 * Keeps a private copy of a bank tolerance collection and lists the viewing conditions its judge
 * items use. SetTolerance must be called first; before it, each query throws
 * NullReferenceException on the unset field. Single-condition items supply illuminants.
 * Multi-condition items add both their primary and secondary conditions to a merged list.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor.Analyzer
{
    public class ToleranceAnalyzer
    {
        public ToleranceAnalyzer()
        {

        }

        /// <summary>
        /// Set only by SetTolerance, from the collection's DeepCopy result rather than the caller's
        /// instance.
        /// </summary>
        private BankToleranceCollection _bankToleranceCollection;
        public ToleranceAnalyzer SetTolerance(BankToleranceCollection bankToleranceCollection)
        {
            _bankToleranceCollection = bankToleranceCollection.DeepCopy();

            return this;
        }

        public IEnumerable<IlluminantEnum> GetIlluminants()
        {
            // Yields one illuminant per ICalcColorListItem in item order. Duplicates are kept, and
            // items of other kinds are skipped.
            var calcLists = _bankToleranceCollection.JudgeItems.Items.Where(x => x is ICalcColorListItem);
            var selectedIlluminants = calcLists.Select(x => (x as ICalcColorListItem).ObservationConditionItem.Illuminant);

            return selectedIlluminants.ToArray();
        }

        public IEnumerable<ObservationConditionItem> GetIlluminantsForMultiUserIlluminant()
        {
            var calcLists = _bankToleranceCollection.JudgeItems.Items.Where(x => x is ICalcColorListItem);
            var calcObservationConditionItems = calcLists.Select(x => (x as ICalcColorListItem).ObservationConditionItem);
            IEnumerable<ObservationConditionItem> calcObservationConditionItems1 = calcObservationConditionItems.ToArray();

            var multiUserLists = _bankToleranceCollection.JudgeItems.Items.Where(x => x is IMultiConditionColorListItem);
            var multiPrimaryObservationConditionItems = multiUserLists.Select(x => (x as IMultiConditionColorListItem).PrimaryObservationConditionItem);           
            var multiPrimaryObservationConditionItemArray = multiPrimaryObservationConditionItems.ToArray();

            var multiSecondaryObservationConditionItems = multiUserLists.Select(x => (x as IMultiConditionColorListItem).SecondaryObservationConditionItem);
            var multiSecondaryObservationConditionItemArray = multiSecondaryObservationConditionItems.ToArray();

            // Union drops duplicates by the default equality of ObservationConditionItem, also
            // within the first list. It keeps first-seen order: single-condition items, then
            // primary conditions, then secondary conditions.
            calcObservationConditionItems1 = calcObservationConditionItems1.Union(multiPrimaryObservationConditionItemArray);
            calcObservationConditionItems1 = calcObservationConditionItems1.Union(multiSecondaryObservationConditionItemArray);

            return calcObservationConditionItems1.ToArray();
        }

        public bool HasIlluminant(IlluminantEnum illuminant)
        {
            // Rebuilds the illuminant list on each call, so every check scans all judge items
            // again.
            return GetIlluminants().Any(ill => ill == illuminant);
        }
    }
}
