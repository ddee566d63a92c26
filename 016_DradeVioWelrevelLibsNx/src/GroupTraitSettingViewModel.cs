using DradeVio.Welrevel.Libs.Core;
using static DradeVio.Welrevel.Libs.Core.QC.DataCollection;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Dialog view model that wraps a GroupTraitSettingControlViewModel and reports the outcome
    /// through the Close or Cancel events.
    /// </summary>
    public class GroupTraitSettingViewModel : BindableBase
    {
        #region Constructor

        public GroupTraitSettingViewModel()
        {
            // Both commands can always execute, so OK is never disabled.
            OkCommand = new DelegateCommand(ExecuteOk, () => true);
            CancelCommand = new DelegateCommand(ExecuteCancel, () => true);
        }

        #endregion

        #region Event Handler

        public event EventHandler Close;
        public event EventHandler Cancel;

        #endregion

        #region Public Properties

        /// <summary>
        /// Get ViewModel instance to display GroupTraitSettingView.
        /// </summary>
        public GroupTraitSettingControlViewModel ControlViewModel { get; private set; }

        /// <summary>
        /// Copies the control's result into Result and then raises Close.
        /// </summary>
        public ICommand OkCommand { get; }

        /// <summary>
        /// Raises Cancel only; Result keeps whatever value it had before.
        /// </summary>
        public ICommand CancelCommand { get; }

        #endregion

        #region Public Interfaces

        /// <summary>
        /// Set various properties before calling ShowDialog method.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="collection"></param>
        /// <param name="instrumentNames"></param>
        public void Set(
            GroupTraitSettingModel.ModeEnum mode,
            SensorPluginCollection collection,
            IEnumerable<string> instrumentNames,
            GroupTraitsRelatedInDataCollection groupTraitsRelatedInDataCollection,
            IReadOnlyDictionary<GroupTrait, bool> groupTraits)
        {
            this.SensorPluginCollection = collection;
            this.InstrumentNames = instrumentNames;
            this.Mode = mode;

            // A new control view model is created on every call, so any edits made before a later
            // Set are discarded.
            ControlViewModel = new GroupTraitSettingControlViewModel(this.Mode, SensorPluginCollection, InstrumentNames, groupTraitsRelatedInDataCollection,groupTraits);
        }

        #endregion

        #region Event Handler Method

        private void ExecuteOk()
        {
            // SetResult must run before Result is read, or the previous result would be copied.
            ControlViewModel.SetResult();
            Result = ControlViewModel.Result;
            // Close is raised after Result is assigned, so handlers can read the final selection.
            Close?.Invoke(this, null);
        }

        private void ExecuteCancel()
        {
            Cancel?.Invoke(this, null);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get window display mode.
        /// </summary>
        public GroupTraitSettingModel.ModeEnum Mode { get; private set; }

        /// <summary>
        /// Get instance of spectrophotometers that can be used.
        /// </summary>
        public SensorPluginCollection SensorPluginCollection { get; private set; }

        /// <summary>
        /// Get names of spectrophotometers that can be used.
        /// </summary>
        public IEnumerable<string> InstrumentNames { get; private set; }

        /// <summary>
        /// Get selected GroupTraits.
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> GroupTraits { get; private set; }

        /// <summary>
        /// Get data set in this view.
        /// </summary>
        public IReadOnlyDictionary<GroupTrait, bool> Result { get; private set; }

        #endregion
    }
}
