/*
 * Backs the evaluation panel for one data tree. Update picks the node to show, and setting
 * DisplayNode fills the bindable names, target type, pseudo colors and visual judgement from that
 * node and its parent target. TotalJudgement comes from the node's evaluation, which is re-run
 * under the collection's signal color index rule. The _suppressUpdate flag is raised for the
 * length of Update to separate loading from other sets: only sets made outside Update rename the
 * sample, re-evaluate, append history and raise CallOnUpdateVisualJudgement.
 */
using System;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using System.Drawing;


namespace DradeVio.Welrevel.Libs.Nx
{
    public class EvaluationViewModel : ViewModelBase
    {
        public ReadOnlyObservableCollection<EvaluationListRow> EvaluationCollection { get; set; }
        public event EventHandler CallOnUpdated;
        public event EventHandler CallOnUpdateVisualJudgement;

        /// <summary>
        /// Shared by every instance and handed out as VisualJudgements on each Update; the four
        /// choices appear in this order, each labeled by its DispString.
        /// </summary>
        static ObservableCollection<WelrevelComboBoxItem<Judgement>> _visualJudgemenItems = new ObservableCollection<WelrevelComboBoxItem<Judgement>>() {
                new WelrevelComboBoxItem<Judgement>(Judgement.NotApplicable  , Judgement.NotApplicable  .DispString()),
                new WelrevelComboBoxItem<Judgement>(Judgement.OK         , Judgement.OK         .DispString()),
                new WelrevelComboBoxItem<Judgement>(Judgement.NG         , Judgement.NG         .DispString()),
                new WelrevelComboBoxItem<Judgement>(Judgement.Warning      , Judgement.Warning      .DispString()),
            };

        public ObservableCollection<WelrevelComboBoxItem<Judgement>> VisualJudgements { get; private set; }

        /// <summary>
        /// One pseudo color item (2-degree observer, D65) used for every target and sample color
        /// lookup in this class.
        /// </summary>
        static IListItem _pseudoColorListItem = ListItemFactory.CreateDisplayedPseudoColorItem(ObserverEnum.Deg2, IlluminantEnum.D65);

        JudgementSettings _judgementSettings;

        public JudgementSettings JudgementSettings { get { return _judgementSettings; } }

        /// <summary>
        /// Read from the evaluator once in the constructor; it is one of the three conditions for
        /// EnableVisualJudgement.
        /// </summary>
        bool _isVisualJudgementFeatureAvailable;
        SessionInfo _sessioninfo;

        public DataTree DataTree
        {
            get
            {
                return _dataTree;
            }
            private set
            {
                _dataTree = value;
            }
        }
        DataTree _dataTree;

        /// <summary>
        /// Setting it raises no change notification of its own, but it refreshes every name, type,
        /// color and visual judgement property through SetDataNameAndPseudoColor.
        /// </summary>
        public IDataTreeNode DisplayNode
        {
            get
            {
                return _displayNode;
            }
            private set
            {
                _displayNode = value;
                SetDataNameAndPseudoColor(_displayNode);
            }
        }
        IDataTreeNode _displayNode;

        public string TargetName
        {
            get { return _targetName; }
            private set
            {
                this.SetProperty(ref _targetName, value);
            }
        }
        string _targetName;

        public bool IsMasterTarget
        {
            get { return _isMasterTarget; }
            private set
            {
                this.SetProperty(ref _isMasterTarget, value);
            }
        }
        bool _isMasterTarget = false;


        /// <summary>
        /// Fixed by the constructor argument and has no setter.
        /// </summary>
        public bool IsTotalRowNeeds
        {
            get { return _isTotalRowNeeds; }
        }
        bool _isTotalRowNeeds = false;


        public bool IsWorkingTarget
        {
            get { return _isWorkingTarget; }
            private set
            {
                this.SetProperty(ref _isWorkingTarget, value);
            }
        }
        bool _isWorkingTarget = false;

        /// <summary>
        /// Exposes DataName.MAX_LENGTH so a bound editor can limit the name length.
        /// </summary>
        public int SampleNameMaxLength
        {
            get { return DataName.MAX_LENGTH; }
        }

        public string SampleName
        {
            get { return _sampleName; }
            // While _suppressUpdate is set, the new name is only stored; otherwise the displayed
            // data node is renamed first through RenameSample, and then the property changes.
            set
            {
                if (!_suppressUpdate)
                {
                    RenameSample(value);
                }
                this.SetProperty(ref _sampleName, value);
            }
        }
        string _sampleName;

        public Color TargetPseudoColor
        {
            get { return _targetPseudoColor; }
            private set
            {
                this.SetProperty(ref _targetPseudoColor, value);
            }
        }
        Color _targetPseudoColor;

        public bool HasNoTargetPseudoColor
        {
            get { return _hasNoTargetPseudoColor; }
            private set
            {
                this.SetProperty(ref _hasNoTargetPseudoColor, value);
            }
        }
        bool _hasNoTargetPseudoColor;

        public Color SamplePseudoColor
        {
            get { return _samplePseudoColor; }
            private set
            {
                this.SetProperty(ref _samplePseudoColor, value);
            }
        }
        Color _samplePseudoColor;

        public bool HasNoSamplePseudoColor
        {
            get { return _hasNoSamplePseudoColor; }
            private set
            {
                this.SetProperty(ref _hasNoSamplePseudoColor, value);
            }
        }
        bool _hasNoSamplePseudoColor;

        public Judgement TotalJudgement
        {
            get { return _totalJudgement; }
            private set
            {
                this.SetProperty(ref _totalJudgement, value);
            }
        }
        Judgement _totalJudgement;

        public Judgement VisualJudgement
        {
            get { return _visualJudgement; }
            set
            {
                // The sample's stored visual judgement is overwritten on every set, even while
                // loading, when it receives the value that was just read from it.
                if (_displayNode is EvaluationNode dispnode)
                {
                    dispnode.Sample.VisualJudgement = new VisualJudgement(value);
                }
                this.SetProperty(ref _visualJudgement, value);
                // Only a set outside Update re-evaluates the node, logs a RevisionHistory entry
                // with the current time and login user, and refreshes TotalJudgement. The event is
                // raised for any such set, even when the display node is not an EvaluationNode.
                if (!_suppressUpdate)
                {
                    if (_displayNode is EvaluationNode node)
                    {
                        node.Evaluation.VisualJudgementChanged();
                        node.Sample.History.AppendHistory(new RevisionHistory(DateTimeOffset.Now, LoginUser.LoginUserName, RevisionContents.VisualJudgement));
                        TotalJudgement = _displayNode.Evaluation.TotalJudgement;
                    }

                    this.CallOnUpdateVisualJudgement?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        Judgement _visualJudgement;

        public bool IsSample
        {
            get { return _isSample; }
            set
            {
                this.SetProperty(ref _isSample, value);
                // Visual judgement is enabled only when the evaluator and the session both report
                // feature 10319 and the shown node is a sample; the session check comes last, so
                // _sessioninfo is not read while IsSample is false.
                EnableVisualJudgement = _isVisualJudgementFeatureAvailable && _isSample && _sessioninfo.IsFeatureAvailable(10319);
            }
        }
        bool _isSample;

        public bool EnableVisualJudgement
        {
            get { return _enableVisualJudgement; }
            // Public setter: a value written here lasts only until IsSample is set again.
            set
            {
                this.SetProperty(ref _enableVisualJudgement, value);
            }
        }
        bool _enableVisualJudgement;

        public EvaluationViewModel(DataTree dataTree, JudgementSettings judgementSettings,SessionInfo sessioninfo, bool isTotalRowNeeds)
        {
            // Must be assigned before IsSample can become true, because the IsSample setter then
            // queries it.
            _sessioninfo = sessioninfo;

            // Objects needs to be initialized

            // EvaluationCollection = null : the ItemsSource of the evaluation ListView is binded by EvaluationCollection
            // In ListView customization, RowLoader references listView.ItemSource
            // EvaluationListDisplayer defines loader. Loader is casted to EvaluationListControl
            // In EvaluationListControl, it checks EvaluationCollection whether it is null or not
            // If it is null, the loader won't be cast
            // If it is not null, the loader will be cast
            EvaluationCollection = new ReadOnlyObservableCollection<EvaluationListRow>(new ObservableCollection<EvaluationListRow>());

            _judgementSettings = judgementSettings;
            // Set before IsSample and Update run, because the IsSample setter reads it.
            _isVisualJudgementFeatureAvailable = dataTree.DataCollection.Evaluator.IsFeatureAvailable(10319);
            IsSample = false;
            _isTotalRowNeeds = isTotalRowNeeds;

            Update(dataTree);
        }

        public void Update(DataTree dataTree)
        {
            // Marks everything below as loading, so the SampleName and VisualJudgement setters
            // reached through DisplayNode skip renaming, re-evaluation and history.
            _suppressUpdate = true;
            VisualJudgements = _visualJudgemenItems;
            DataTree = dataTree;

            if (dataTree.DataCollection.JudgementSettings == null)
            {
                // NOTE
                //
                // The older version data doesn't have judgement settings, so use default settings.
                // Actually there is a migration code in "ProcedureCacheMigration.cs",
                // but there is a possibility that tool ware do not call it, for example,
                // when the old version data is loaded by GRACoL2006Viewer.exe.
                //
                // So keep this code here to avoid NullException
                dataTree.DataCollection.JudgementSettings = new JudgementSettings();
            }

            // Assigning DisplayNode here fills all display properties while suppression is still
            // on.
            DisplayNode = DisplayNodeSelector.GetDisplayNode(dataTree);

            if (DisplayNode != null)
            {
                // A plain target node gets no total judgement. Any other node is re-evaluated
                // under the collection's current signal color index rule before its TotalJudgement
                // is read.
                if (DisplayNode.NodeType == DataTreeNodeTypeID.TargetEvaluationNodeID)
                {
                    TotalJudgement = Judgement.NotApplicable;
                }
                else
                {
                    DisplayNode.Evaluation.ChangeSignalColorIndexRuleAndReEvaluate(dataTree.DataCollection.GetSignalColorIndexRule());
                    TotalJudgement = DisplayNode.Evaluation.TotalJudgement;
                }
            }
            else
            {
                TotalJudgement = Judgement.NotApplicable;
            }

            // Raised with a null sender after all properties are set and before suppression is
            // lifted.
            this.CallOnUpdated?.Invoke(null, new EventArgs());

            _suppressUpdate = false;
        }


        /// <summary>
        /// Only swaps the stored settings; nothing is re-evaluated or notified.
        /// </summary>
        public void Update(JudgementSettings setting)
        {
            _judgementSettings = setting;
        }

        /// <summary>
        /// Pushes the user equations into every target: the judge items get the whole collection,
        /// then the tolerances get each equation's Value in turn. A null collection leaves
        /// everything unchanged.
        /// </summary>
        public void UpdateUserEquation(DataTree dataTree, UserEquationCollection userEquationCollection)
        {
            if (userEquationCollection == null)
            {
                return;
            }

            foreach (var target in dataTree.DataCollection.GetAllTargets())
            {
                
                target.Tolerances.JudgeItems.UpdateUserEquation(userEquationCollection);
                
                foreach (var userEquation in userEquationCollection.UserEquationList)
                {
                    target.Tolerances.UpdateUserEquation(userEquation.Value);
                }
            }
        }

        /// <summary>
        /// True only while Update runs; the SampleName and VisualJudgement setters check it to tell
        /// loading apart from other sets.
        /// </summary>
        bool _suppressUpdate;

        void SetName(string targetName, string sampleName)
        {
            TargetName = targetName;
            SampleName = sampleName;
        }

        void SetTargetType(bool isMasterTarget, bool isWorkingTarget)
        {
            IsMasterTarget = isMasterTarget;
            IsWorkingTarget = isWorkingTarget;
        }

        /// <summary>
        /// A null result shows as white with its HasNo flag set, so the flag, not the color, tells
        /// a missing result from a real white. Non-null results copy A, R, G and B unchanged.
        /// </summary>
        void SetPseudoColor(PseudoColorEvaluationResult tResult, PseudoColorEvaluationResult sResult)
        {
            if (tResult != null)
            {
                TargetPseudoColor = Color.FromArgb(tResult.Value.A, tResult.Value.R, tResult.Value.G, tResult.Value.B);
                HasNoTargetPseudoColor = false;
            }
            else
            {
                TargetPseudoColor = Color.White;
                HasNoTargetPseudoColor = true;
            }

            if (sResult != null)
            {
                SamplePseudoColor = Color.FromArgb(sResult.Value.A, sResult.Value.R, sResult.Value.G, sResult.Value.B);
                HasNoSamplePseudoColor = false;
            }
            else
            {
                SamplePseudoColor = Color.White;
                HasNoSamplePseudoColor = true;
            }
        }

        /// <summary>
        /// Chooses what to show by node kind and position. A sample node whose parent, or whose
        /// group folder's parent, is a target, master target or working target gets that target's
        /// color and name. A sample anywhere else gets only its own color and an empty target name.
        /// A target node fills only the target side. Any other node, or null, resets names to
        /// empty, colors to white, flags to false and the judgement to NotApplicable.
        /// </summary>
        void SetDataNameAndPseudoColor(IDataTreeNode node)
        {
            if (node != null)
            {
                if (node is EvaluationNode dispnode)      // The blue line in EvaluationList
                {
                    if (node.Parent is TargetEvaluationNode || node.Parent is WorkingTargetEvaluationNode || node.Parent is MasterTargetEvaluationNode)
                    {
                        // The target color comes from group trait 0 of the parent's evaluation,
                        // and the target name comes from the sample's evaluation target, which is
                        // cast to Sample.
                        var tResult = node.Parent.Evaluation.GetOrCalculateResult(node.Parent.Evaluation.GetGroupTrait(0), _pseudoColorListItem) as PseudoColorEvaluationResult;
                        var sResult = GetSamplePseudoColor(node.Evaluation);
                        SetPseudoColor(tResult, sResult);
                        SetName((string)((Sample)node.Evaluation.Target).Name, node.Name);
                        SetTargetType(node.Parent is MasterTargetEvaluationNode, node.Parent is WorkingTargetEvaluationNode);
                    }
                    else if (node.Parent is GroupFolderNode groupFolderNode)
                    {
                        if (groupFolderNode.Parent is TargetEvaluationNode || groupFolderNode.Parent is WorkingTargetEvaluationNode || groupFolderNode.Parent is MasterTargetEvaluationNode)
                        {
                            var tResult = groupFolderNode.Parent.Evaluation.GetOrCalculateResult(groupFolderNode.Parent.Evaluation.GetGroupTrait(0), _pseudoColorListItem) as PseudoColorEvaluationResult;
                            var sResult = GetSamplePseudoColor(node.Evaluation);
                            SetPseudoColor(tResult, sResult);
                            SetName((string)((Sample)node.Evaluation.Target).Name, node.Name);
                            SetTargetType(groupFolderNode.Parent is MasterTargetEvaluationNode, groupFolderNode.Parent is WorkingTargetEvaluationNode);
                        }
                        else
                        {
                            // A sample outside any target reads only group trait 0 instead of
                            // scanning rows through GetSamplePseudoColor.
                            var sResult = node.Evaluation.GetOrCalculateResult(node.Evaluation.GetGroupTrait(0), _pseudoColorListItem) as PseudoColorEvaluationResult;
                            SetPseudoColor(null, sResult);
                            SetName(String.Empty, node.Name);
                            SetTargetType(false, false);
                        }
                    }
                    else
                    {
                        var sResult = node.Evaluation.GetOrCalculateResult(node.Evaluation.GetGroupTrait(0), _pseudoColorListItem) as PseudoColorEvaluationResult;
                        SetPseudoColor(null, sResult);
                        SetName(String.Empty, node.Name);
                        SetTargetType(false, false);
                    }
                    // Loads the stored visual judgement; because suppression is on during Update,
                    // this only writes the value back to the sample.
                    VisualJudgement = dispnode.Sample.VisualJudgement.Value;
                    IsSample = true;
                }
                else if (node is TargetEvaluationNode || node is WorkingTargetEvaluationNode || node is MasterTargetEvaluationNode)
                {
                    var tResult = node.Evaluation.GetOrCalculateResult(node.Evaluation.GetGroupTrait(0), _pseudoColorListItem) as PseudoColorEvaluationResult;
                    SetPseudoColor(tResult, null);
                    SetName(node.Name, String.Empty);
                    SetTargetType(node is MasterTargetEvaluationNode, node is WorkingTargetEvaluationNode);
                    VisualJudgement = Judgement.NotApplicable;
                    IsSample = false;
                }
                else
                {
                    SetPseudoColor(null, null);
                    SetName(String.Empty, String.Empty);
                    SetTargetType(false, false);
                    VisualJudgement = Judgement.NotApplicable;
                    IsSample = false;
                }
            }
            else
            {
                SetPseudoColor(null, null);
                SetName(String.Empty, String.Empty);
                SetTargetType(false, false);
                VisualJudgement = Judgement.NotApplicable;
                IsSample = false;
            }
        }

        /// <summary>
        /// Scans the evaluation rows in order and returns the first pseudo color result found, or
        /// null if Rows is zero or no row yields one. For example, with Rows = 3, a null result for
        /// row 0 and a result for row 1, the check at i = 2 breaks the loop and row 1's result is
        /// returned.
        /// </summary>
        PseudoColorEvaluationResult GetSamplePseudoColor(Evaluation evaluation)
        {
            PseudoColorEvaluationResult result = null;

            for (int i = 0; i < evaluation.Rows; i++)
            {
                if (result != null)
                {
                    break;
                }
                result = evaluation.GetOrCalculateResult(evaluation.GetGroupTrait(i), _pseudoColorListItem) as PseudoColorEvaluationResult;
            }
            return result;
        }

        /// <summary>
        /// Only a displayed EvaluationNode is renamed, through DataTree.ChangeDataName; with no
        /// DataTree nothing happens.
        /// </summary>
        void RenameSample(string newName)
        {
            if (DisplayNode is EvaluationNode node)
            {
                this.DataTree?.ChangeDataName(node, newName);
            }
        }
    }
}
