/*
 * Window code for the data property view: it localizes its title and, whenever a
 * DataPropertyViewModel becomes its data context, gives that view model an action that closes this
 * window.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;

using System;
using System.Windows;

namespace DradeVio.NewCMSA.WPF
{
  public partial class DataPropertyView : HtWindow
  {
    public DataPropertyView()
    {
      InitializeComponent();
      Title = TheGlobalization.Default.T((IDString)"IDS_CMSA_WPF_DATAPROPERTY_VIEW_TITLE");

      this.DataContextChanged += DataPropertyView_DataContextChanged;
    }


    private void DataPropertyView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      DataPropertyViewModel dataPropertyViewModel = this.DataContext as DataPropertyViewModel;
      // Any other kind of data context is ignored, so an earlier view model keeps its close
      // action.
      if (dataPropertyViewModel != null)
      {
        dataPropertyViewModel.CloseAction = new Action(() => this.Close());
      }
    }
  }
}
