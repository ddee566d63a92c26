// Stands in for the XAML behaviours package (Microsoft.Xaml.Behaviors.Wpf): the attached trigger
// collection, an event trigger and the trigger action, only as far as the XAML uses them.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// Holds the triggers attached to an element (<c>i:Interaction.Triggers</c>).
    /// </summary>
    public static class Interaction
    {
        /// <summary>
        /// Stored as a value of the element, so the triggers get the element's data context for
        /// their bindings.
        /// </summary>
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new FrameworkPropertyMetadata(OnTriggersChanged));

        /// <summary>
        /// The triggers of an element; made on first use.
        /// </summary>
        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection();
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }

        private static void OnTriggersChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((TriggerCollection)e.NewValue).Attach(obj);
        }
    }

    /// <summary>
    /// The triggers of one element; each trigger added is attached to it.
    /// </summary>
    public sealed class TriggerCollection : FreezableCollection<TriggerBase>
    {
        private DependencyObject _associatedObject;

        public TriggerCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                if (_associatedObject != null && e.NewItems != null)
                {
                    foreach (TriggerBase trigger in e.NewItems)
                    {
                        trigger.Attach(_associatedObject);
                    }
                }
            };
        }

        internal void Attach(DependencyObject obj)
        {
            _associatedObject = obj;
            foreach (TriggerBase trigger in this)
            {
                trigger.Attach(obj);
            }
        }

        protected override Freezable CreateInstanceCore() => new TriggerCollection();
    }

    /// <summary>
    /// A trigger: runs its actions when it fires.
    /// </summary>
    [ContentProperty("Actions")]
    public abstract class TriggerBase : Freezable
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey = DependencyProperty.RegisterReadOnly(
            "Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new PropertyMetadata());

        protected TriggerBase()
        {
            SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        /// <summary>
        /// The actions run, in order, each time the trigger fires.
        /// </summary>
        public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsPropertyKey.DependencyProperty);

        /// <summary>
        /// The element the trigger is attached to.
        /// </summary>
        protected DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject obj)
        {
            AssociatedObject = obj;
            OnAttached();
        }

        protected virtual void OnAttached()
        {
        }

        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in Actions)
            {
                action.CallInvoke(parameter);
            }
        }

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    /// <summary>
    /// Fires on an event of its source object (the element it is attached to when no source is
    /// set), with the event's arguments as the actions' parameter.
    /// </summary>
    public class EventTrigger : TriggerBase
    {
        public static readonly DependencyProperty SourceObjectProperty = DependencyProperty.Register(
            "SourceObject", typeof(object), typeof(EventTrigger), new PropertyMetadata((d, e) => ((EventTrigger)d).HookSource(e.OldValue, e.NewValue)));

        private static readonly MethodInfo OnEventMethod = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);

        private object _hookedSource;
        private Delegate _handler;

        /// <summary>
        /// The name of the event that fires the trigger.
        /// </summary>
        public string EventName { get; set; }

        public object SourceObject
        {
            get => GetValue(SourceObjectProperty);
            set => SetValue(SourceObjectProperty, value);
        }

        protected override void OnAttached()
        {
            HookSource(_hookedSource, SourceObject ?? AssociatedObject);
        }

        private void HookSource(object oldSource, object newSource)
        {
            if (oldSource != null && _handler != null)
            {
                oldSource.GetType().GetEvent(EventName).RemoveEventHandler(oldSource, _handler);
                _handler = null;
            }
            _hookedSource = newSource;
            EventInfo eventInfo = newSource?.GetType().GetEvent(EventName ?? string.Empty);
            if (eventInfo != null)
            {
                _handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, OnEventMethod);
                eventInfo.AddEventHandler(newSource, _handler);
            }
        }

        private void OnEvent(object sender, EventArgs e)
        {
            InvokeActions(e);
        }
    }

    /// <summary>
    /// The actions of a trigger.
    /// </summary>
    public sealed class TriggerActionCollection : FreezableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore() => new TriggerActionCollection();
    }

    /// <summary>
    /// An action that a trigger runs.
    /// </summary>
    public abstract class TriggerAction : Freezable
    {
        internal void CallInvoke(object parameter)
        {
            Invoke(parameter);
        }

        /// <summary>
        /// Runs the action with the trigger's parameter.
        /// </summary>
        protected abstract void Invoke(object parameter);

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    /// <summary>
    /// An action meant for elements of type <typeparamref name="T"/>.
    /// </summary>
    public abstract class TriggerAction<T> : TriggerAction
        where T : DependencyObject
    {
    }
}
