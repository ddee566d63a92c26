/*
 * Builds the Evaluation tab's view-model for a sample or a target. The constructor chooses one of
 * three setups from the view type. A sample gets a result tab whose visual judgement may be
 * editable. A target gets child view-models for its measurement options and tolerances. Any other
 * type leaves the tab disabled. The visual judgement is held as a pending ApplicableProperty
 * seeded from the sample, chosen from a combo-box list built once for the type, and written back
 * to the sample through ApplyVisualJudgement when a caller that sees Modified calls ApplyEdit.
 */
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    ///  IDataPropertyViewModel for "Evaluation".
    /// </summary>
    public class DataPropertyEvaluationControlViewModel : ViewModelBase, IDataPropertyViewModel
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="DataPropertyEvaluationControlViewModel"/> class.
        /// </summary>
        /// <param name="sample">The sample or target shown.</param>
        /// <param name="tree">The data tree holding the sample.</param>
        /// <param name="type">The kind of data shown.</param>
        public DataPropertyEvaluationControlViewModel(Sample sample,
            DataTree tree,
            DataPropertyViewModel.DataPropertyViewType type,
            SensorPluginCollection sensorPluginCollection,
            UserIlluminantCollection userIlluminantCollection,
            SessionInfo sessionInfo)
        {
            // Exactly one branch runs, and the view type decides the tab name, whether the tab is
            // enabled, and which child view-models exist.
            if (type == DataPropertyViewModel.DataPropertyViewType.Sample)
            {
                this._tabName = TheGlobalization.Default.T(Nx.Properties.Resources.SampleEvaluationTab);
                this.IsResult = true;
                this._isTabEnable = true;
                // Visual judgement is editable only when both the tree's evaluator and the session
                // report the visual-assessment feature; if either one says no, the selection stays
                // disabled.
                this._isVisualJudgementEnable = tree.DataCollection.Evaluator.IsFeatureAvailable(WelrevelFeatures.QC_SetVisualAssesement)
                    && sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_SetVisualAssesement);

                // Only this branch keeps the sample, and ApplyVisualJudgement later writes the
                // chosen judgement into that field.
                this._sample = sample;
                this.Target = null;
                this.ExistSampleMeasurementCondition = false;
            }
            else if (type == DataPropertyViewModel.DataPropertyViewType.Target)
            {
                this._tabName = TheGlobalization.Default.T(Nx.Properties.Resources.TargetEvaluationTab);
                this.IsResult = false;
                this._isTabEnable = true;

                // Here the passed sample is expected to be a Target, because its
                // SampleMeasurementCondition is read at once to set
                // ExistSampleMeasurementCondition and to build the option view-model.
                this.Target = sample as Target;
                this.ExistSampleMeasurementCondition = this.Target.SampleMeasurementCondition.MeasurementCondition != null;
                this.TargetMeasurementOptionViewModel = new MeasurementOptionConditionViewModel(
                    this.Target.SampleMeasurementCondition.MeasurementOptionCondition);
                // Tolerance editing is built from the target's own tolerance list together with
                // the user illuminant collection and the session.
                this.ToleranceSettingViewModel = new ToleranceSettingViewModel(
                    this.Target.Tolerances,
                    userIlluminantCollection,
                    sessionInfo);
                this._isVisualJudgementEnable = false;
            }
            else
            {
                // Any other view type leaves the tab disabled, its name unset, and visual
                // judgement off.
                this._isTabEnable = false;
                this.Target = null;
                this.ExistSampleMeasurementCondition = false;
                this._isVisualJudgementEnable = false;
            }

            // The plugin collection is stored for every view type, including the disabled one.
            this.SensorPluginCollection = sensorPluginCollection;
            this._dataPropertyChildViewType = DataPropertyViewModel.DataPropertyChildViewType.Evaluation;
            // Every instance refers to the same static list built in the type constructor, so a
            // change to its items shows in every instance.
            this._visualJudgementItems = _visualJudgemenItems;
            // The pending selection starts at the sample's current visual judgement, and the
            // lambda hands ApplyVisualJudgement to the property as the step that writes the value
            // back.
            this.SelectedVisualJudgement = new ApplicableProperty<Judgement>(sample.VisualJudgement.Value, v => ApplyVisualJudgement());
        }

        #endregion
        #region Property

        /// <summary>
        /// Returns true if this target (sample) is modified.
        /// </summary>
        public bool Modified
        {
            get
            {
                // Only the visual judgement counts here, so edits made through the tolerance or
                // measurement-option view-models do not make this report true.
                return this._selectedVisualJudgement.Modified;
            }
        }

        /// <summary>
        /// Applys the edit.
        /// </summary>
        /// <returns>True if a modified value was applied, false otherwise.</returns>
        public bool ApplyEdit()
        {
            // Apply is called only when a change is pending, so an unchanged selection never
            // rewrites the sample and the caller gets false.
            if (this._selectedVisualJudgement.Modified)
            {
                this._selectedVisualJudgement.Apply();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets target of the measurement condition and tolerance.
        /// </summary>
        public Target Target { get; private set; }

        /// <summary>
        /// True if this target(sample) has the measurement condition, false otherwise.
        /// </summary>
        private bool _existSampleMeasurementCondition;
        public bool ExistSampleMeasurementCondition
        {
            get
            {
                return _existSampleMeasurementCondition;
            }
            set
            {
                SetProperty(ref _existSampleMeasurementCondition, value);
            }
        }

        /// <summary>
        /// Gets <see cref="MeasurementOptionConditionViewModel"/> of this target.
        /// </summary>
        public MeasurementOptionConditionViewModel TargetMeasurementOptionViewModel { get; private set; }

        /// <summary>
        /// GetsThe <see cref="SensorPluginCollection"/>.
        /// </summary>
        public SensorPluginCollection SensorPluginCollection { get; set; }

        /// <summary>
        /// Gets <see cref="ToleranceSettingViewModel"/> of this target (sample).
        /// </summary>
        public ToleranceSettingViewModel ToleranceSettingViewModel { get; private set; }

        private bool _isResult;

        /// <summary>
        /// This is true only when the view was built for a sample; target and other view types
        /// leave it false.
        /// </summary>
        public bool IsResult
        {
            get { return this._isResult; }
            private set { this._isResult = value; }
        }

        private readonly DataPropertyViewModel.DataPropertyChildViewType _dataPropertyChildViewType;

        /// <summary>
        /// Child window type.
        /// </summary>
        public DataPropertyViewModel.DataPropertyChildViewType DataPropertyChildViewType
        {
            get { return this._dataPropertyChildViewType; }
        }

        private readonly string _tabName;

        /// <summary>
        /// The name of tab displayed to user.
        /// </summary>
        public string TabName
        {
            get { return this._tabName; }
        }

        private readonly bool _isTabEnable;

        /// <summary>
        /// Returns true if user-interface tab of this view-model is available.
        /// </summary>
        public bool IsTabEnable
        {
            get { return this._isTabEnable; }
        }

        private readonly string _targetName;

        /// <summary>
        /// The target name of the Evaluation.
        /// </summary>
        public string TargetName
        {
            get { return this._targetName; }
        }

        private readonly bool _judgementResult;

        /// <summary>
        /// the result of the Evaluation.
        /// </summary>
        public bool JudgementResult
        {
            get { return this._judgementResult; }
        }

        private readonly bool _isVisualJudgementEnable;

        /// <summary>
        /// Gets whether Visual judgement could be got.
        /// </summary>
        public bool IsVisualJudgementEnable
        {
            get { return this._isVisualJudgementEnable; }
        }

        private static ObservableCollection<WelrevelComboBoxItem<Judgement>> _visualJudgemenItems;

        static DataPropertyEvaluationControlViewModel()
        {
            // The list is built once, when the type is first used, in the order NotApplicable, OK,
            // Warning, NG, and each label is taken from DispString at that time.
            _visualJudgemenItems = new ObservableCollection<WelrevelComboBoxItem<Judgement>>()
            {
                new WelrevelComboBoxItem<Judgement>(Judgement.NotApplicable, Judgement.NotApplicable.DispString()),
                new WelrevelComboBoxItem<Judgement>(Judgement.OK, Judgement.OK.DispString()),
                new WelrevelComboBoxItem<Judgement>(Judgement.Warning, Judgement.Warning.DispString()),
                new WelrevelComboBoxItem<Judgement>(Judgement.NG, Judgement.NG.DispString())
            };
        }

        private readonly ObservableCollection<WelrevelComboBoxItem<Judgement>> _visualJudgementItems;

        public ObservableCollection<WelrevelComboBoxItem<Judgement>> VisualJudgements
        {
            get
            {
                return this._visualJudgementItems;
            }
        }

        private ApplicableProperty<Judgement> _selectedVisualJudgement;

        /// <summary>
        /// Selected visual judgement value.
        /// </summary>
        public ApplicableProperty<Judgement> SelectedVisualJudgement
        {
            get { return this._selectedVisualJudgement; }
            set { this._selectedVisualJudgement = value; }
        }
        private Sample _sample;

        /// <summary>
        /// Apply new visual judgement value to sample.
        /// </summary>
        private void ApplyVisualJudgement()
        {
            // Each Judgement value maps to the VisualJudgement of the same name; a Judgement
            // outside these four leaves the sample's visual judgement unchanged.
            if (this._selectedVisualJudgement.Value == Judgement.OK)
            {
                this._sample.VisualJudgement = VisualJudgement.OK;
            }
            else if (this._selectedVisualJudgement.Value == Judgement.Warning)
            {
                this._sample.VisualJudgement = VisualJudgement.Warning;
            }
            else if (this._selectedVisualJudgement.Value == Judgement.NG)
            {
                this._sample.VisualJudgement = VisualJudgement.NG;
            }
            else if (this._selectedVisualJudgement.Value == Judgement.NotApplicable)
            {
                this._sample.VisualJudgement = VisualJudgement.NotApplicable;
            }
        }
        #endregion

    }
}
