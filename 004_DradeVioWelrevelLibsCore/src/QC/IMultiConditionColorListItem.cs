/*
 * Defines a color list item that uses two observation conditions, a primary and a secondary one.
 */
using DradeVio.Welrevel.Libs.Core.Color;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IMultiConditionColorListItem : IListItem
    {
        ObservationConditionItem PrimaryObservationConditionItem { get; }

        ObservationConditionItem SecondaryObservationConditionItem { get; }
    }
}
