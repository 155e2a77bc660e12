/*
 * Navigates to a NavigableViewModel type, synchronously or asynchronously, with an optional
 * parameter; it also goes back and exposes its frame.
 */
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Navigation
{
    public interface INavigationService
    {
        void GoBack();
        NavigableViewModel NavigateTo<T>(object parameter = null) where T : NavigableViewModel;

        Task<NavigableViewModel> NavigateToAsync<T>(object parameter = null) where T : NavigableViewModel;

        INavigationFrame Frame { get; }
    }
}
