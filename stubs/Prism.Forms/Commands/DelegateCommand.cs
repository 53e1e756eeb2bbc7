// Stand-in for Prism.Commands.DelegateCommand and DelegateCommand<T> (Prism 7.2).
// Real work: ICommand over delegates; ObservesCanExecute re-evaluates CanExecute whenever the
// observed property of its owner raises PropertyChanged.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>Tells bound controls to ask CanExecute again.</summary>
        public void RaiseCanExecuteChanged()
        {
            // Handlers run at once on the calling thread in this stub, while Prism posts to the
            // synchronization context the command was created on.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(parameter);
        }

        void ICommand.Execute(object parameter)
        {
            Execute(parameter);
        }

        protected abstract bool CanExecute(object parameter);

        protected abstract void Execute(object parameter);

        /// <summary>
        /// Reads the bool property named by <paramref name="canExecuteExpression"/> (e.g. () => CanNavigate)
        /// and raises CanExecuteChanged when its owner reports that property changed.
        /// </summary>
        protected Func<bool> Observe(Expression<Func<bool>> canExecuteExpression)
        {
            var body = canExecuteExpression.Body;
            var member = body as MemberExpression ?? (body as UnaryExpression)?.Operand as MemberExpression;
            if (member?.Expression == null)
            {
                return canExecuteExpression.Compile();
            }
            // Only this owner, found once, is watched: for () => Model.IsValid a replaced Model is
            // not followed, unlike Prism, which tracks each link of the path.
            var owner = member.Expression is ConstantExpression constant
                ? constant.Value
                : Expression.Lambda(member.Expression).Compile().DynamicInvoke();
            if (owner is INotifyPropertyChanged notifier)
            {
                var name = member.Member.Name;
                notifier.PropertyChanged += (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                    {
                        RaiseCanExecuteChanged();
                    }
                };
            }
            // The usual "() => CanNavigate" is read directly, without compiling the expression.
            if (body == member && member.Member is PropertyInfo property && owner != null)
            {
                return () => (bool)property.GetValue(owner);
            }
            return canExecuteExpression.Compile();
        }
    }

    public class DelegateCommand : DelegateCommandBase
    {
        readonly Action _executeMethod;
        Func<bool> _canExecuteMethod = () => true;

        public DelegateCommand(Action executeMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        }

        public void Execute()
        {
            _executeMethod();
        }

        public bool CanExecute()
        {
            return _canExecuteMethod();
        }

        public DelegateCommand ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
        {
            _canExecuteMethod = Observe(canExecuteExpression);
            RaiseCanExecuteChanged();
            return this;
        }

        protected override bool CanExecute(object parameter)
        {
            return CanExecute();
        }

        protected override void Execute(object parameter)
        {
            Execute();
        }
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        readonly Action<T> _executeMethod;
        Func<T, bool> _canExecuteMethod = _ => true;

        /// <summary>
        /// Accepts a non-nullable value type T, where Prism's constructor throws
        /// InvalidCastException.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        }

        public void Execute(T parameter)
        {
            _executeMethod(parameter);
        }

        public bool CanExecute(T parameter)
        {
            return _canExecuteMethod(parameter);
        }

        public DelegateCommand<T> ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
        {
            var canExecute = Observe(canExecuteExpression);
            _canExecuteMethod = _ => canExecute();
            RaiseCanExecuteChanged();
            return this;
        }

        protected override bool CanExecute(object parameter)
        {
            return CanExecute(parameter == null ? default : (T)parameter);
        }

        protected override void Execute(object parameter)
        {
            Execute(parameter == null ? default : (T)parameter);
        }
    }
}
