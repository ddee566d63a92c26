/*
 * Backs a dialog where the user picks one target from a combo box whose entries each show a pseudo
 * color computed for that target. SetTargets fills a dictionary keyed by DataID and rebuilds the
 * combo items from it. Each change of SelectedItemValue recomputes CanOperation, which enables or
 * disables OperationCommand. Execute or Cancel stores the chosen target or null and raises
 * CloseHandler, after which the caller reads the choice through GetResult.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using Prism.Commands;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx
{
	public class SelectTargetViewModel : BindableBase
	{
		private ObservableCollection<WelrevelComboBoxColorBasicItem<DataGUID>> _targetComboBoxItems;
		/// <summary>
		/// Keeps targets from earlier SetTargets calls, so the combo box lists every target passed
		/// so far, and later targets replace entries with the same key.
		/// </summary>
		private Dictionary<DataGUID, Target> _targetDic;

		private DataGUID _selectedItemValue;
		private string _instrumentTargetName;
		private bool _canOperaion;
		private Target _result;

		public event EventHandler CloseHandler;

		public SelectTargetViewModel()
		{
			_targetDic = new Dictionary<DataGUID, Target>();
			TargetComboBoxItems = new ObservableCollection<WelrevelComboBoxColorBasicItem<DataGUID>>();

			// ObservesProperty makes Prism re-query CanExecute whenever CanOperation raises a
			// change, so the command follows the selection without manual RaiseCanExecuteChanged
			// calls.
			OperationCommand = new DelegateCommand(Execute, CanExecute).ObservesProperty(() => CanOperation);
			CancelCommand = new DelegateCommand(Cancel, () => true);
		}

		public ICommand OperationCommand { get; }

		public ICommand CancelCommand { get; }

		public bool CanOperation
		{
			get { return _canOperaion; }
			set { SetProperty(ref _canOperaion, value, nameof(CanOperation)); }
		}

		public ObservableCollection<WelrevelComboBoxColorBasicItem<DataGUID>> TargetComboBoxItems
		{
			get { return _targetComboBoxItems; }
			set { SetProperty(ref _targetComboBoxItems, value, nameof(TargetComboBoxItems)); }
		}

		public DataGUID SelectedItemValue
		{
			get { return _selectedItemValue; }
			set { SetProperty(ref _selectedItemValue, value, nameof(SelectedItemValue)); }
		}

		public string InstrumentTargetName
		{
			get { return _instrumentTargetName; }
			set { SetProperty(ref _instrumentTargetName, value, nameof(InstrumentTargetName)); }
		}

		public Target GetResult() => _result;

		public void SetTargets(IEnumerable<Target> targets)
		{
			foreach (var target in targets)
			{
				var key = target.DataID;
				// Removing before adding lets a duplicate DataID overwrite the stored target
				// instead of making Dictionary.Add throw.
				if (_targetDic.ContainsKey(key))
				{
					_targetDic.Remove(key);
				}
				_targetDic.Add(key, target);
			}

			// The items are rebuilt from the whole dictionary, not just from the targets passed in
			// this call.
			TargetComboBoxItems.RemoveAll();
			foreach (var target in _targetDic.Values)
			{
				var item = GeneratePseudoColor(target, out var hasNoPseudoColor);
				TargetComboBoxItems.Add(new WelrevelComboBoxColorBasicItem<DataGUID>(target.DataID, item, target.Name.DispString, hasNoPseudoColor));

			}
		}

		protected override void OnPropertyChanged(PropertyChangedEventArgs args)
		{
			base.OnPropertyChanged(args);
			if (args.PropertyName == nameof(SelectedItemValue))
			{
				// Clearing the selection to null disables OperationCommand through the
				// ObservesProperty hook.
				CanOperation = SelectedItemValue is not null;
			}
		}

		private void Execute()
		{
			// A key not found in the dictionary gives a null result, the same as cancelling.
			_result = _targetDic.TryGetValue(SelectedItemValue, out var target) ? target : null;
			CloseHandler?.Invoke(this, new EventArgs());
		}

		private void Cancel()
		{
			_result = null;
			CloseHandler?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Evaluates the target with a new RDEvaluationStrategy and asks for the displayed pseudo
		/// color item at index 0. A PseudoColorEvaluationResult supplies the color and sets
		/// hasNoPseudoColor to false. Any other result gives white with the flag set to true, so
		/// both branches overwrite the initial black.
		/// </summary>
		private Color GeneratePseudoColor(Target target, out bool hasNoPseudoColor, RDEvaluationStrategy evaluationStrategy = null)
		{
			var pseudoColor = Color.Black;
			hasNoPseudoColor = true;

			if (evaluationStrategy is null)
			{
				evaluationStrategy = new RDEvaluationStrategy();
			}

			var evaluator = new Evaluator();
			evaluator.Initialize(evaluationStrategy, target, null, null);
			var evaluation = evaluator.Evaluate();

			var listItem = ListItemFactory.CreateDisplayedPseudoColorItem();
			var result = evaluation.GetOrCalculateResult(0, listItem) as PseudoColorEvaluationResult;
			if (result is not null)
			{
				pseudoColor = Color.FromArgb(result.Value.ToArgb());
				hasNoPseudoColor = false;
			}
			else
			{
				pseudoColor = Color.White;
				hasNoPseudoColor = true;
			}
			return pseudoColor;
		}

		private bool CanExecute()
		{
			return CanOperation;
		}
	}
}
