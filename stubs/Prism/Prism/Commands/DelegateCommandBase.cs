// Stands in for Prism.Commands.DelegateCommandBase of Prism.Core.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// An <see cref="ICommand"/> whose members are delegates.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly SynchronizationContext _synchronizationContext;
        private readonly HashSet<string> _observedPropertiesExpressions = new HashSet<string>();

        /// <summary>
        /// Creates the command on the current synchronization context.
        /// </summary>
        protected DelegateCommandBase()
        {
            _synchronizationContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public virtual event EventHandler CanExecuteChanged;

        /// <summary>
        /// Raises <see cref="CanExecuteChanged"/>, on the context the command was created on.
        /// </summary>
        protected virtual void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler == null)
            {
                return;
            }
            if (_synchronizationContext != null && _synchronizationContext != SynchronizationContext.Current)
            {
                _synchronizationContext.Post(o => handler.Invoke(this, EventArgs.Empty), null);
            }
            else
            {
                handler.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises <see cref="CanExecuteChanged"/> so that bound controls re-query <see cref="ICommand.CanExecute"/>.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        void ICommand.Execute(object parameter)
        {
            Execute(parameter);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(parameter);
        }

        /// <summary>
        /// Executes the command with the given parameter.
        /// </summary>
        protected abstract void Execute(object parameter);

        /// <summary>
        /// Determines whether the command can execute with the given parameter.
        /// </summary>
        protected abstract bool CanExecute(object parameter);

        /// <summary>
        /// Raises <see cref="CanExecuteChanged"/> whenever the property in the expression changes.
        /// </summary>
        protected internal void ObservesPropertyInternal<T>(Expression<Func<T>> propertyExpression)
        {
            if (!_observedPropertiesExpressions.Add(propertyExpression.ToString()))
            {
                throw new ArgumentException($"{propertyExpression} is already being observed.", nameof(propertyExpression));
            }
            PropertyObserver.Observes(propertyExpression, RaiseCanExecuteChanged);
        }
    }
}
