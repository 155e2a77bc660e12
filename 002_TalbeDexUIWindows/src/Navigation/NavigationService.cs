/*
 * Switches the frame's current view model between pages and keeps a back stack of the pages left.
 * To go forward, it first asks the current page whether it may leave and pushes it. It then
 * resolves the target from SimpleIoc, fresh or cached as the options table says, and clears the
 * stack if the target is top-level. Last, it sets the frame and calls the target's arrival hook.
 * GoBack pops to the previous page without calling any hooks.
 */
using TalbeDex.UI.Windows.ViewModel.Modules.Catalog;
using TalbeDex.UI.Windows.ViewModel.Modules.History;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Navigation
{
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// Types missing from this table count as CreateInstance. ReuseInstance pages keep their
        /// state between visits because SimpleIoc hands back the same cached object.
        /// </summary>
        private static readonly IDictionary<Type, NavigationOptions> _pagesOptions = new Dictionary<Type, NavigationOptions>
        {
            {typeof(NewSaleVM), NavigationOptions.CreateInstance },
            {typeof(CatalogVM), NavigationOptions.CreateInstance },
            {typeof(DetailsVM), NavigationOptions.CreateInstance },
            {typeof(ApprovedSaleVM), NavigationOptions.CreateInstance },
            {typeof(ApprovedPixSaleVM), NavigationOptions.CreateInstance },
            {typeof(DisapprovedSaleVM), NavigationOptions.CreateInstance },
            {typeof(HistoryVM), NavigationOptions.ReuseInstance },
            {typeof(RevenueHistoryVM), NavigationOptions.ReuseInstance },
            {typeof(RemoteTransactionVM), NavigationOptions.ReuseInstance },
            {typeof(RevenueInstallmentsHistoryVM), NavigationOptions.ReuseInstance }
        };

        public NavigationService() => _backStack = new Stack();

        private readonly Stack _backStack;

        /// <summary>
        /// Looked up through the service locator on every access, not stored.
        /// </summary>
        public INavigationFrame Frame => ServiceLocator.Current.GetInstance<INavigationFrame>();

        public void GoBack()
        {
            // An empty stack makes this a no-op. The page left is not asked OnNavigatingFrom, and
            // the popped page gets no OnNavigatedTo.
            if (_backStack.Count < 1)
                return;

            Frame.CurrentViewModel = (NavigableViewModel)_backStack.Pop();
        }

        public NavigableViewModel NavigateTo<T>(object parameter) where T : NavigableViewModel
        {
            NavigableViewModel currentPage = Frame.CurrentViewModel;

            if (currentPage != null)
            {
                // A false answer cancels: nothing is pushed and the same page comes back, so
                // callers can tell by comparing the result with the page type they asked for.
                if (!currentPage.OnNavigatingFrom(parameter))
                    return currentPage;

                _backStack.Push(currentPage);
            }

            NavigableViewModel page = GetNavigationPage<T>(typeof(T));
            // Runs after the push, so a top-level target also drops the page just left, and GoBack
            // from it does nothing.
            CheckPageLevel(page);

            Frame.CurrentViewModel = page;
            page.OnNavigatedTo(parameter);
            return page;
        }

        public async Task<NavigableViewModel> NavigateToAsync<T>(object parameter) where T : NavigableViewModel
        {
            NavigableViewModel currentPage = Frame.CurrentViewModel;

            if (currentPage != null)
            {
                if (!await currentPage.OnNavigatingFromAsync(parameter))
                    return currentPage;

                _backStack.Push(currentPage);
            }

            NavigableViewModel page = GetNavigationPage<T>(typeof(T));
            CheckPageLevel(page);

            Frame.CurrentViewModel = page;
            await page.OnNavigatedToAsync(parameter);
            return page;
        }

        private NavigableViewModel GetNavigationPage<T>(Type classType)
        {
            NavigableViewModel page = null;

            switch (_pagesOptions.ContainsKey(classType) ? _pagesOptions[classType] : NavigationOptions.CreateInstance)
            {
                case NavigationOptions.CreateInstance:
                    // A new object for each navigation, which SimpleIoc does not cache.
                    page = SimpleIoc.Default.GetInstanceWithoutCaching<T>() as NavigableViewModel;
                    break;

                case NavigationOptions.ReuseInstance:
                    page = SimpleIoc.Default.GetInstance<T>() as NavigableViewModel;
                    break;
            }

            return page;
        }

        private void CheckPageLevel(NavigableViewModel page)
        {
            if (page.PageType == NavigationPageType.TopLevel)
                _backStack.Clear();
        }
    }
}
