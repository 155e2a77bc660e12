/*
 * Base for pages the navigation service shows. Its hooks do nothing by default, the leaving hooks
 * return true so navigation goes ahead, and each page must declare its PageType.
 */
using GalaSoft.MvvmLight;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Navigation
{
    public abstract class NavigableViewModel : ViewModelBase
    {
        public virtual void OnNavigatedTo(object parameter = null) { }
        public virtual bool OnNavigatingFrom(object parameter = null) { return true; }

        public virtual async Task OnNavigatedToAsync(object parameter = null) { }
        public virtual async Task<bool> OnNavigatingFromAsync(object parameter = null) { return true; }

        public abstract NavigationPageType PageType { get; }
    }
}
