/*
 * Builds the list of master targets that a given working candidate target can be related to, and
 * exposes the one the user picks. The constructor scans every target in the data collection, keeps
 * only the master targets that CanRelateSampleToTarget accepts, and preselects the first.
 * CanExecute follows whether anything is selected, and GetMasterTarget returns the selected item's
 * MasterTarget. MasterTargetItem holds the display data for one candidate: name, icon and
 * pseudo-color brush.
 */
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// ワーキング設定画面のViewModel
    /// </summary>
    public class WorkingTargetSettingsViewModel : ViewModelBase
    {
        private ObservableCollection<MasterTargetItem> _masterTargetCandidates;
        private MasterTargetItem _selectedTarget;
        private bool _canExecute;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">ワーキング情報を含んだデータコレクション</param>
        /// <param name="workingCandidateTarget">ワーキング候補ターゲット</param>
        public WorkingTargetSettingsViewModel(DataCollection dc, Target workingCandidateTarget)
        {
            _masterTargetCandidates = new ObservableCollection<MasterTargetItem>();

            foreach (DataGUID id in dc.GetAllTargetID())
            {
                Target candidateTarget = dc.GetTarget(id);

                // Targets that are not master targets are skipped before the relation check. The
                // pattern also binds the cast variable used below.
                if (!(candidateTarget is MasterTarget candidateMasterTarget)) { continue; }

                if (dc.CanRelateSampleToTarget(workingCandidateTarget, candidateTarget))
                {
                    Evaluation evaluation = dc.GetEvaluation(candidateMasterTarget.DataID, null);
                    // The pseudo color is calculated at index 0 with a 10° observer and illuminant
                    // A. The as cast gives null for any other result type, and MasterTargetItem
                    // shows null as a transparent brush.
                    var colorItem = ListItemFactory.CreateDisplayedPseudoColorItem(ObserverEnum.Deg10, IlluminantEnum.A);
                    var pseudoColor = evaluation.GetOrCalculateResult(0, colorItem) as PseudoColorEvaluationResult;
                    _masterTargetCandidates.Add(new MasterTargetItem(candidateMasterTarget, pseudoColor));
                }
            }

            // Assigning through the property raises the change notification for the list.
            MasterTargetCandidates = _masterTargetCandidates;

            // With no candidates, nothing is selected, so SelectedValue stays null and CanExecute
            // stays false.
            if (_masterTargetCandidates.Count > 0)
            {
                SelectedValue = _masterTargetCandidates[0];
            }
        }

        /// <summary>
        /// 選択したマスターターゲットを取得する
        /// </summary>
        /// <returns>選択されたマスターターゲット項目</returns>
        public MasterTarget GetMasterTarget()
        {
            // Needs a selection: when SelectedValue is null this throws NullReferenceException, so
            // callers should check CanExecute first.
            return SelectedValue.Value;
        }

        /// <summary>
        /// ワーキング候補として表示するマスターターゲット群
        /// </summary>
        public ObservableCollection<MasterTargetItem> MasterTargetCandidates
        {
            get { return _masterTargetCandidates; }
            set
            {
                _masterTargetCandidates = value;
                // Raised on every assignment, even when the same collection is set again.
                RaisePropertyChanged(nameof(MasterTargetCandidates));
            }
        }

        /// <summary>
        /// リスト内で選択された値
        /// </summary>
        public MasterTargetItem SelectedValue
        {
            get { return _selectedTarget; }
            set
            {
                // Set before SetProperty, so CanExecute follows the incoming value: null disables
                // it and any item enables it.
                CanExecute = value != null;
                SetProperty(ref _selectedTarget, value);
            }
        }

        /// <summary>
        /// 呼び出し元への戻り値を選択したか
        /// </summary>
        public bool CanExecute
        {
            get { return _canExecute; }
            set { SetProperty(ref _canExecute, value); }
        }
    }

    /// <summary>
    /// マスターターゲット候補としてのデータ構造
    /// </summary>
    public class MasterTargetItem
    {
        private readonly System.Windows.Media.DrawingImage _targetIcon;
        private readonly MasterTarget _targetValue;
        private readonly string _targetName;
        private readonly System.Windows.Media.SolidColorBrush _psuedoColor;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">データコレクションに存在するマスターターゲット</param>
        /// <param name="pseudoColor">マスターターゲットの比重結果を擬似色にした値</param>
        public MasterTargetItem(MasterTarget target, PseudoColorEvaluationResult pseudoColor)
        {
            // Looked up in the application resources. FindResource throws if the key is missing,
            // and the as cast leaves null if the resource is not a DrawingImage.
            _targetIcon = System.Windows.Application.Current.FindResource("TargetImageSource") as System.Windows.Media.DrawingImage;
            _targetName = target.Name;
            _targetValue = target;

            if (pseudoColor is null)
            {
                //評価結果が存在しない場合黒色未選択に表示する。
                _psuedoColor = new System.Windows.Media.SolidColorBrush(){ Opacity=0 };
                // A brush with opacity 0 draws nothing, so a target without an evaluation result
                // shows no color.
                return;
            }

            // Copies the alpha, red, green and blue channels of the result color unchanged.
            _psuedoColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(pseudoColor.Value.A,
                pseudoColor.Value.R, pseudoColor.Value.G, pseudoColor.Value.B));
        }

        /// <summary>
        /// ターゲットを表すアイコンデータ
        /// </summary>
        public System.Windows.Media.DrawingImage TargetIcon
        {
            get { return _targetIcon; }
        }

        /// <summary>
        /// 値としてのマスターターゲット
        /// </summary>
        public MasterTarget Value
        {
            get { return _targetValue; }
        }

        /// <summary>
        /// ターゲットの名称
        /// </summary>
        public string Name
        {
            get { return _targetName; }
        }

        /// <summary>
        /// ターゲットの比重を色にした値
        /// </summary>
        public System.Windows.Media.SolidColorBrush PseudoColor
        {
            get { return _psuedoColor; }
        }
    }
}
