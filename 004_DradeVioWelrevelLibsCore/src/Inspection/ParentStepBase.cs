/*
 * Base for an inspection step that owns a list of child steps and derives its State from them.
 * Children go into the typed MyChildren collection, whose change handler mirrors each change into
 * an untyped list exposed read-only as Children. The handler also hooks each child's
 * PropertyChanged, so a child's State change is re-raised as this step's State and then as
 * "MyState". Visitors see the step before its children. ToDTO_v1 snapshots the step and every
 * child into a ParentStepDTOBase_v1 for derived ToDTO implementations.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Core.Inspection.DTO;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
	public abstract class ParentStepBase<TSettings, TResult, TChild> : BindableBase, IParentInspectionStep
		where TSettings : IInspectionSettings, new()
		where TResult : IInspectionResult
		where TChild : IChildInspectionStep
	{
		public event EventHandler NotificationFinish;

		private TSettings _settings;
		private TResult _selectedResult;
		private string _comment;
		private ObservableCollection<IChildInspectionStep> _children;

		private readonly int _typeID;
		private readonly string _title;
		private IInspectionStepCollection _parent;
		private readonly ObservableCollection<TChild> _myChildren;
		private readonly ReadOnlyObservableCollection<IChildInspectionStep> _readOnlyChildren;

		public abstract IInspectionStepDTO ToDTO();

		/// <summary>
		/// The collection handler is attached before the children are added, so each initial child
		/// is mirrored into _children and subscribed. The read-only wrapper wraps _children, so
		/// later mirrored changes show through Children.
		/// </summary>
		protected ParentStepBase( int id, string title, TSettings settings, IEnumerable<TChild> children)
		{
			_typeID = id;
			_title = title;
			_settings = settings;

			_myChildren = new ObservableCollection<TChild>();
			_children = new ObservableCollection<IChildInspectionStep>();

			MyChildren.Clear();
			MyChildren.CollectionChanged += MyChildrenCollectionChanged;
			foreach ( var child in children )
				MyChildren.Add( child );

			_readOnlyChildren = new ReadOnlyObservableCollection<IChildInspectionStep>( _children );
			PropertyChanged += MyPropertyChanged;
		}

		public int TypeID => _typeID;
		public string Title => _title;

		public IInspectionStepCollection Parent
		{
			get => _parent;
			set => _parent = value;
		}

		/// <summary>
		/// Priority is NotYet, then NG, then Warning; for example, children in states OK, Warning
		/// and NG give NG. With no children, All is true, so the result is OK. The final NotYet
		/// covers children holding any other InspectionState value.
		/// </summary>
		public virtual InspectionState State
		{
			get
			{
				if ( Children.Any( child => child.State == InspectionState.NotYet ) )
					return InspectionState.NotYet;

				if ( Children.Any( child => child.State == InspectionState.NG ) )
					return InspectionState.NG;

				if ( Children.Any( child => child.State == InspectionState.Warning ) )
					return InspectionState.Warning;

				if ( Children.All( child => child.State == InspectionState.OK ) )
					return InspectionState.OK;

				return InspectionState.NotYet;
			}
		}

		public TSettings MySettings => _settings;
		public IInspectionSettings Settings => _settings;

		public TResult MySelectedResult
		{
			get => _selectedResult;
			set
			{
				// Also raises "State" so bindings re-read the computed State after a new
				// selection.
				SetProperty( ref _selectedResult, value, "MySelectedResult" );
				RaisePropertyChanged( "State" );
			}
		}
		public IInspectionResult SelectedResult => _selectedResult;

		public ObservableCollection<TChild> MyChildren => _myChildren;
		public ReadOnlyObservableCollection<IChildInspectionStep> Children => _readOnlyChildren;

		public string Comment { get => _comment; set => SetProperty( ref _comment, value, "Comment" ); }

		/// <summary>
		/// Pre-order walk: the visitor sees this step first, then each child in Children order, and
		/// each child runs its own Accept.
		/// </summary>
		public void Accept( IInspectionStepVisitor visitor )
		{
			visitor.Visit( this );
			foreach ( var child in Children )
			{
				child.Accept( visitor );
			}
		}

		public virtual void Dispose()
		{ }

		public void Finish()
		{
			// Invoke is called without a null check, so a handler must be subscribed before Finish
			// runs. The event is raised with a null sender.
			NotificationFinish.Invoke( null, new EventArgs() );
		}

		protected ParentStepDTOBase_v1 ToDTO_v1()
		{
			ParentStepDTOBase_v1 dto = new ParentStepDTOBase_v1();
			dto.TypeId = _typeID;
			dto.Title = _title;
			dto.State = State;
			dto.Comment = Comment;
			dto.Settings = Settings.ToDTO();
			// With no selected result, the DTO's SelectedResult is null. Each child is converted
			// by its own ToDTO, and Cast throws if any converted child is not an
			// IInspectionStepDTO.
			dto.SelectedResult = MySelectedResult?.ToDTO();
			dto.Children = Children.Select( child => child.ToDTO() ).Cast<IInspectionStepDTO>().ToList();
			return dto;
		}

		#region private method
		private void MyChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
		{
			switch ( args.Action )
			{
				case NotifyCollectionChangedAction.Add:
					// Inserting at NewStartingIndex plus the offset keeps _children in the same
					// order as MyChildren when several items are added at once.
					foreach ( var range in Enumerable.Range( 0, args.NewItems.Count ) )
					{
						_children.Insert( args.NewStartingIndex + range, args.NewItems[ range ] as IChildInspectionStep );
						( args.NewItems[ range ] as IChildInspectionStep ).PropertyChanged += MyChildrenPropertyChanged;
					}

					break;

				case NotifyCollectionChangedAction.Reset:
					foreach ( var child in _children )
						child.PropertyChanged -= MyChildrenPropertyChanged;

					_children.Clear();
					break;

				case NotifyCollectionChangedAction.Move:
					// Moving or replacing items in MyChildren throws here, so change order only by
					// removing and re-adding children.
					throw new NotImplementedException();

				case NotifyCollectionChangedAction.Remove:
					// Each RemoveAt shifts later items down, so the same index is removed
					// OldItems.Count times. For example, removing 2 items at index 1 of [a,b,c,d]
					// drops b and then c.
					foreach ( var range in Enumerable.Range( 0, args.OldItems.Count ) )
					{
						_children[ args.OldStartingIndex ].PropertyChanged -= MyChildrenPropertyChanged;
						_children.RemoveAt( args.OldStartingIndex );
					}

					break;

				case NotifyCollectionChangedAction.Replace:
					throw new NotImplementedException();
			}
		}

		#region EventHander
		private void MyChildrenPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A child's State change changes the computed State, which MyPropertyChanged also
			// forwards as "MyState".
			if ( e.PropertyName == "State" )
				RaisePropertyChanged( "State" );
		}
		#endregion

		/// <summary>
		/// The step's own State change is forwarded as "MyState".
		/// </summary>
		private void MyPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			if( e.PropertyName == "State" )
			   RaisePropertyChanged( "MyState" );
		}
		#endregion
	}
}
