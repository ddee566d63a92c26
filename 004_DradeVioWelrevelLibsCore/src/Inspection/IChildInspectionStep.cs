/*
 * A child inspection step that adds a read-only observable list of results and a
 * summary-visibility flag to the step contract.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public interface IChildInspectionStep : 
    IInspectionStep,
    INotifyPropertyChanged
  {
    ReadOnlyObservableCollection<IInspectionResult> Results { get; }

    bool SummaryVisibility { get; }
  }
}
