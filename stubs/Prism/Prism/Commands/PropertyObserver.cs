// Stands in for Prism.Commands.PropertyObserver of Prism.Core.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Prism.Commands
{
    /// <summary>
    /// Calls an action whenever a property in a chain such as <c>() => A.B.C</c> changes,
    /// following the objects of the chain as they are replaced.
    /// </summary>
    internal static class PropertyObserver
    {
        /// <summary>
        /// Starts observing the property chain of <paramref name="propertyExpression"/>.
        /// </summary>
        internal static void Observes<T>(Expression<Func<T>> propertyExpression, Action action)
        {
            var members = new Stack<MemberInfo>();
            Expression expression = propertyExpression.Body;
            while (expression is MemberExpression memberExpression)
            {
                members.Push(memberExpression.Member);
                expression = memberExpression.Expression;
            }
            if (!(expression is ConstantExpression constantExpression) || members.Count == 0)
            {
                throw new NotSupportedException("Operation not supported for the given expression type. Only MemberExpression and ConstantExpression are currently supported.");
            }

            PropertyObserverNode root = null;
            PropertyObserverNode previous = null;
            foreach (MemberInfo member in members)
            {
                var node = new PropertyObserverNode(member, action);
                if (root == null)
                {
                    root = node;
                }
                else
                {
                    previous.Next = node;
                }
                previous = node;
            }
            root.SubscribeListenerFor(constantExpression.Value);
        }

        /// <summary>
        /// One member of the chain, listening to the object that holds it.
        /// </summary>
        private sealed class PropertyObserverNode
        {
            private readonly MemberInfo _member;
            private readonly Action _action;
            private object _owner;

            public PropertyObserverNode(MemberInfo member, Action action)
            {
                _member = member;
                _action = action;
            }

            public PropertyObserverNode Next { get; set; }

            public void SubscribeListenerFor(object owner)
            {
                _owner = owner;
                // An owner without INotifyPropertyChanged is skipped silently here, while Prism
                // throws InvalidOperationException for it.
                if (owner is INotifyPropertyChanged inpc)
                {
                    inpc.PropertyChanged += OnPropertyChanged;
                }
                GenerateNextNode();
            }

            private void Unsubscribe()
            {
                if (_owner is INotifyPropertyChanged inpc)
                {
                    inpc.PropertyChanged -= OnPropertyChanged;
                }
                _owner = null;
                Next?.Unsubscribe();
            }

            private void GenerateNextNode()
            {
                if (Next == null)
                {
                    return;
                }
                Next.Unsubscribe();
                object value = GetValue();
                if (value != null)
                {
                    Next.SubscribeListenerFor(value);
                }
            }

            private object GetValue()
            {
                if (_owner == null)
                {
                    return null;
                }
                switch (_member)
                {
                    case PropertyInfo property:
                        return property.GetValue(_owner);
                    case FieldInfo field:
                        return field.GetValue(_owner);
                    default:
                        return null;
                }
            }

            private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _member.Name)
                {
                    GenerateNextNode();
                    _action();
                }
            }
        }
    }
}
