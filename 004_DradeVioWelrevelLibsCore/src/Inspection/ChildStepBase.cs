/*
 * Base for an inspection step that owns a typed list of results and tracks which one is selected,
 * both by object and by a 1-based number. MyResults is the editable typed list, and ResultsChanged
 * copies every change to it into a second collection that Results exposes read-only as
 * IInspectionResult, so the two keep the same order. Selecting through MySelectedResult or
 * SelectedN_th updates the other one and recomputes State from the selected result. ToDTO_v1
 * snapshots these values for subclasses that implement ToDTO, and Accept hands the step to a
 * visitor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using DradeVio.Welrevel.Libs.Core.Inspection.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    public abstract class ChildStepBase<TSettings, TResult> : BindableBase, IChildInspectionStep
        where TSettings : IInspectionSettings, new() where TResult : class, IInspectionResult
    {
        private InspectionState _state;
        private TSettings? _settings;
        private int _selectedN_th;
        private TResult? _selectedResult;
        /// <summary>
        /// Untyped mirror of _results, kept in step by ResultsChanged; it is the collection behind
        /// Results.
        /// </summary>
        private ObservableCollection<IInspectionResult> _abstractResults;

        private readonly int _id;
        private readonly string _title;
        private readonly bool _summaryVisibility;
        private readonly ReadOnlyObservableCollection<IInspectionResult> _readonlyResults;
        private readonly ObservableCollection<TResult> _results;
        private readonly ReadOnlyObservableCollection<IChildInspectionStep> _children;

        protected ChildStepBase(int id, string title, TSettings? settings,
            IEnumerable<TResult> results, int n_th, bool summaryVisibility)
        {
            _id = id;
            _title = title;
            _settings = settings;
            _summaryVisibility = summaryVisibility;
            State = InspectionState.NotYet;

            _results = new ObservableCollection<TResult>(results);
            MyResults.CollectionChanged += ResultsChanged;

            _abstractResults = new ObservableCollection<IInspectionResult>(results.Cast<IInspectionResult>());
            _readonlyResults = new ReadOnlyObservableCollection<IInspectionResult>(_abstractResults);
            _children = new ReadOnlyObservableCollection<IChildInspectionStep>(
                new ObservableCollection<IChildInspectionStep>());

            // Assigned last because the setter indexes MyResults, which must already be filled. An
            // n_th of 0 equals the field's default, hits the setter's equality guard and leaves
            // nothing selected.
            SelectedN_th = n_th;
        }

        public abstract IInspectionStepDTO ToDTO();

        public int TypeID => _id;

        public string Title => _title;

        public bool SummaryVisibility => _summaryVisibility;

        public InspectionState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public IInspectionSettings? Settings => _settings;
        public TSettings? MySettings
        {
            get => _settings;
            protected set => _settings = value;
        }

        public IInspectionResult? SelectedResult => _selectedResult;
        public TResult? MySelectedResult
        {
            get => _selectedResult;
            protected set
            {
                // Reference comparison. This guard also ends the calls back and forth between this
                // setter and SelectedN_th: clearing to null sets SelectedN_th to -1, whose setter
                // assigns default back here and stops at this check.
                if (_selectedResult == value)
                {
                    return;
                }
                
                SetProperty(ref _selectedResult, value);
                // Keeps the number in step with the object, -1 when nothing is selected. The
                // SelectedN_th setter then finds the same N_th at that position and does not
                // reassign.
                SelectedN_th = MySelectedResult?.N_th ?? -1;
                UpdateState();

                RaisePropertyChanged(nameof(SelectedResult));
            }
        }

        public int SelectedN_th
        {
            get => _selectedN_th;
            set
            {
                if (_selectedN_th == value)
                {
                    return;
                }
                
                SetProperty(ref _selectedN_th, value);

                // Any negative number clears the selection.
                if (_selectedN_th < 0)
                {
                    MySelectedResult = default;
                    return;
                }
                
                // _selectedN_th は1始まり
                if (_selectedN_th > 0 && _selectedN_th - 1 < MyResults.Count )
                {
                    if (MySelectedResult == null || MySelectedResult.N_th != MyResults[_selectedN_th - 1].N_th )
                    {
                        MySelectedResult = MyResults[_selectedN_th - 1];
                    }
                }
            }
        }

        public ReadOnlyObservableCollection<IInspectionResult> Results => _readonlyResults;
        public ObservableCollection<TResult> MyResults => _results;

        public ReadOnlyObservableCollection<IChildInspectionStep> Children => _children;

        public void Accept(IInspectionStepVisitor visitor) => visitor.Visit(this);


        protected ChildStepDTOBase_v1 ToDTO_v1()
        {
            // Settings is dereferenced with the null-forgiving operator, so a step built with null
            // settings throws here. Results are read from the read-only mirror, in list order.
            var dto = new ChildStepDTOBase_v1()
            {
                TypeId = TypeID,
                Title = Title,
                State = State,
                Settings = Settings!.ToDTO(),
                Results = Results.Select(r => r.ToDTO()).ToList(),
                SelectedN_th = SelectedN_th,
                SummaryVisibility = SummaryVisibility,
            };

            return dto;
        }

        /// <summary>
        /// Replays each change to MyResults onto _abstractResults at the same indexes, so Results
        /// mirrors the typed list.
        /// </summary>
        private void ResultsChanged(object? sender, NotifyCollectionChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                {
                    foreach (var i in Enumerable.Range(0, args.NewItems!.Count))
                    {
                        _abstractResults.Insert(args.NewStartingIndex + i, (args.NewItems[i] as IInspectionResult)!);
                    }

                    break;
                }
                case NotifyCollectionChangedAction.Reset:
                {
                    _abstractResults.Clear();
                    break;
                }
                case NotifyCollectionChangedAction.Move:
                {
                    // Moves a single item, from the old starting index to the new one.
                    _abstractResults.Move(args.OldStartingIndex, args.NewStartingIndex);
                    break;
                }
                case NotifyCollectionChangedAction.Remove:
                {
                    foreach (var i in Enumerable.Range(0, args.OldItems!.Count))
                    {
                        // Removes at the same index once per old item, because each removal shifts
                        // the next item down; removing 2 items from index 3 calls RemoveAt(3)
                        // twice.
                        _abstractResults.RemoveAt(args.OldStartingIndex);
                    }

                    break;
                }
                case NotifyCollectionChangedAction.Replace:
                {
                    foreach (var i in Enumerable.Range(0, args.NewItems!.Count))
                    {
                        // Overwrites in place from the old starting index, one slot per new item.
                        _abstractResults[args.OldStartingIndex + i] = (args.NewItems[i] as IInspectionResult)!;
                    }

                    break;
                }
                default:
                    return; // Do nothing
            }
        }

        private void UpdateState()
        {
            // The step's state follows the selected result and falls back to NotYet when none is
            // selected.
            State = MySelectedResult is null
                ? InspectionState.NotYet
                : MySelectedResult.State;
        }
    }

}
