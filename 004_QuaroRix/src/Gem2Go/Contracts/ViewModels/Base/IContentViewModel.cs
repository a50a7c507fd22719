/*
 * Base contract for view models: a bindable title plus async appear and disappear hooks.
 */
using System.Threading.Tasks;

namespace Gem2Go.Contracts.ViewModels.Base;

public interface IContentViewModel
{
    string Title { get; set; }

    Task OnViewAppeared();

    Task OnViewDisappeared();
}
