/*
 * Commands that run asynchronously, with or without a typed parameter, and are still usable as a
 * plain ICommand.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace QuaroRix.Helpers;

public interface IAsyncCommand : ICommand
{
    Task ExecuteAsync();
    bool CanExecute();
}

public interface IAsyncCommand<T> : ICommand
{
    Task ExecuteAsync(T parameter);
    bool CanExecute(T parameter);
}
