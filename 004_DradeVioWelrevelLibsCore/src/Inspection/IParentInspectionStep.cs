/*
 * A top-level inspection step with a settable parent collection, a Finish call, a
 * NotificationFinish event and a Dispose method.
 */
using System;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public interface IParentInspectionStep : IInspectionStep, INotifyPropertyChanged
  {
    event EventHandler NotificationFinish;

    IInspectionStepCollection Parent { get; set; }

    void Finish();

    void Dispose();
  }
}
