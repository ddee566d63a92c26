/*
 * Builds a BankToleranceCollection in which each list item gets a tolerance entry for the total
 * and one for every group trait. It does this by feeding the items into a
 * ToleranceSetCollectionBuilder and then calling that builder's Build. Build takes the items and
 * the judgement settings from the caller. BuildForTest makes its own fixed set of four Lab
 * colour-difference items and never calls the setters, so warning level and judgeability stay at
 * whatever ToleranceSetCollectionBuilder starts with.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class DefaultToleranceBuilder
    {
        public BankToleranceCollection Build(GroupTraitCollection groupTraits, ListItemCollection items, Dictionary<GroupTrait, bool> groupjudge, int warningLevel, bool totaljudge)
        {
            var builder = new ToleranceSetCollectionBuilder();
            foreach (var item in items.Items)
            {
                // Each item is added once to the total set and once per trait. For example, 4
                // items and 2 traits give 4 adds to the total set and 4 adds to each trait's set.
                builder.ToleranceForTotal().Add(item);
                for (var i = 0; i < groupTraits.Count; i++)
                {
                    builder.ToleranceFor(groupTraits[i]).Add(item);
                }
            }

            // The settings are applied only after the per-item loop, and are passed through
            // unchanged; groupjudge stays keyed by GroupTrait.
            builder.SetWarningLevel(warningLevel);
            builder.SetGroupJudgeable(groupjudge);
            builder.SetTotalJudgeable(totaljudge);

            return builder.Build();
        }

        public BankToleranceCollection BuildForTest(GroupTraitCollection groupTraits)
        {
            // The four items differ only in their code and labels; condition, scope, group label
            // and trailing argument are the same for all.
            var items = new ListItemCollection(
                new[] {
                    new ColorListItem((int)ListItemCode.Diff_Lab_DL, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "L*, Lab", "ΔL*, dL", "ΔL*, ΔLab, ΔE*ab", 2),
                        new ColorListItem((int)ListItemCode.Diff_Lab_Da, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "a*, Lab", "Δa*, da", "ΔL*, ΔLab, ΔE*ab", 2),
                        new ColorListItem((int)ListItemCode.Diff_Lab_Db, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "b*, Lab", "Δb*, db", "ΔL*, ΔLab, ΔE*ab", 2),
                        new ColorListItem((int)ListItemCode.Delta_E1976, ObservationConditionItem.DefaultObservationConditionItem, true, ListItemScope.EachBank, "ΔE*ab", "ΔEab", "ΔL*, ΔLab, ΔE*ab", 2),
                }
            );

            var builder = new ToleranceSetCollectionBuilder();
            foreach (var item in items.Items)
            {
                builder.ToleranceForTotal().Add(item);
                for (var i = 0; i < groupTraits.Count; i++)
                {
                    builder.ToleranceFor(groupTraits[i]).Add(item);
                }
            }

            return builder.Build();
        }

    }
}
