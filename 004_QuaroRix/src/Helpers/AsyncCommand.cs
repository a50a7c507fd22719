/*
 * Runs an async delegate as an ICommand, in a parameterless form and a form taking T, with the
 * same flow in both. ExecuteAsync checks CanExecute, sets the busy flag, raises CanExecuteChanged,
 * awaits the delegate, then clears the flag and raises again in a finally block. The explicit
 * ICommand members forward to these methods. Execute does not await; it hands the task to
 * FireAndForgetSafeAsync with the handler given to the constructor.
 */
using System;
using System.Threading.Tasks;

namespace QuaroRix.Helpers
{
    /// <summary>
    /// Command around an async method. While it runs, CanExecute is false, so a second tap does
    /// not start it twice. Faults go to the error handler (see TaskUtilities).
    /// </summary>
    public class AsyncCommand : IAsyncCommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Set only while ExecuteAsync runs. CanExecute reads it, so the command reports itself
        /// disabled while its delegate is running.
        /// </summary>
        private bool _isExecuting;
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;
        private readonly IErrorHandler _errorHandler;

        /// <summary>
        /// Without canExecute the command is enabled whenever it is not running; errorHandler is
        /// used only by ICommand.Execute.
        /// </summary>
        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null, IErrorHandler errorHandler = null)
        {
            _execute = execute;
            _canExecute = canExecute;
            _errorHandler = errorHandler;
        }

        public bool CanExecute()
        {
            return !_isExecuting && (_canExecute?.Invoke() ?? true);
        }

        public async Task ExecuteAsync()
        {
            if (CanExecute())
            {
                try
                {
                    _isExecuting = true;
                    // Raised before the await, so bound controls learn of the busy state while the
                    // delegate is still running.
                    RaiseCanExecuteChanged();
                    await _execute();
                }
                finally
                {
                    // In finally so the command becomes usable again even when the delegate
                    // throws; the exception still leaves ExecuteAsync.
                    _isExecuting = false;
                    RaiseCanExecuteChanged();
                }
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool System.Windows.Input.ICommand.CanExecute(object parameter) => CanExecute();

        void System.Windows.Input.ICommand.Execute(object parameter) => ExecuteAsync().FireAndForgetSafeAsync(_errorHandler);
    }

    /// <summary>
    /// AsyncCommand with a parameter of type T.
    /// </summary>
    public class AsyncCommand<T> : IAsyncCommand<T>
    {
        public event EventHandler CanExecuteChanged;

        private bool _isExecuting;
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;
        private readonly IErrorHandler _errorHandler;

        public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, IErrorHandler errorHandler = null)
        {
            _execute = execute;
            _canExecute = canExecute;
            _errorHandler = errorHandler;
        }

        public bool CanExecute(T parameter)
        {
            return !_isExecuting && (_canExecute?.Invoke(parameter) ?? true);
        }

        public async Task ExecuteAsync(T parameter)
        {
            if (CanExecute(parameter))
            {
                try
                {
                    _isExecuting = true;
                    RaiseCanExecuteChanged();
                    await _execute(parameter);
                }
                finally
                {
                    _isExecuting = false;
                    RaiseCanExecuteChanged();
                }
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A T is checked as given, null is checked as default(T), and any other type gives false;
        /// for AsyncCommand&lt;int&gt;, null checks CanExecute(0).
        /// </summary>
        bool System.Windows.Input.ICommand.CanExecute(object parameter) => parameter is T p ? CanExecute(p) : parameter == null && CanExecute(default);

        /// <summary>
        /// A parameter that is not a T runs as default(T), and ExecuteAsync then applies CanExecute
        /// to that value.
        /// </summary>
        void System.Windows.Input.ICommand.Execute(object parameter) => ExecuteAsync(parameter is T p ? p : default).FireAndForgetSafeAsync(_errorHandler);
    }
}
