/*
 * An inspection step that raises property-change events and exposes its id, title, state,
 * settings, selected result and child steps. It converts itself into a DTO and accepts a visitor,
 * and the parent and child step interfaces build on it.
 */
using DradeVio.Welrevel.Libs.Core.Inspection.DTO;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public interface IInspectionStep : INotifyPropertyChanged
  {
    int TypeID { get; }

    string Title { get; }

    InspectionState State { get; }

    IInspectionSettings Settings { get; }

    IInspectionResult SelectedResult { get; }

    ReadOnlyObservableCollection<IChildInspectionStep> Children { get; }

    IInspectionStepDTO ToDTO();

    /// <summary>
    /// Lets an IInspectionStepVisitor reach the step through its parent or child overload.
    /// </summary>
    void Accept(IInspectionStepVisitor visitor);
  }
}
