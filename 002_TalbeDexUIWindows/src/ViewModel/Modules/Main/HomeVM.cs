/*
 * Backs the home screen. Two of its commands hand control to the navigation service, opening the
 * new-sale or history module with no navigation parameter. A third command resets the screen's
 * view state. Two date properties notify the view on every assignment, even when the value is
 * unchanged.
 */
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.ViewModel.Modules.History;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using GalaSoft.MvvmLight;


namespace TalbeDex.UI.Windows.ViewModel.Modules.Main
{
    public sealed class HomeVM : ViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// The view state starts as "NORMAL", and InitialState sets it back to that same value.
        /// </summary>
        private string _viewState = "NORMAL";
        private DateTime _dateFrom;
        private DateTime _dateTo;


        public HomeVM(INavigationService navigationService)
        {
            _navigationService = navigationService;

            // All three commands are created here and bound once per instance; the view binds to
            // these properties.
            NewSaleCommand = new Command(NavigateToNewSale);
            HistoryCommand = new Command(NavigateToHistory);
            OKCommand = new Command(InitialState);
        }

        public string ViewState
        {
            get { return _viewState; }
            // Notification is raised only when the string actually changes, so setting "NORMAL"
            // twice raises it once.
            set
            {
                if (value != _viewState)
                {
                    _viewState = value;
                    this.RaisePropertyChanged("ViewState");
                }
            }
        }

        public DateTime DateFrom
        {
            get { return _dateFrom; }
            set
            {
                _dateFrom = value;
                this.RaisePropertyChanged("DateFrom");
            }
        }

        public DateTime DateTo
        {
            get { return _dateTo; }
            set
            {
                _dateTo = value;
                this.RaisePropertyChanged("DateTo");
            }
        }

        public ICommand NewSaleCommand { get; set; }
        public ICommand HistoryCommand { get; set; }
        public ICommand OKCommand { get; set; }
        /// <summary>
        /// Left for the view to assign; the class itself only stores the delegate.
        /// </summary>
        public Action FieldFocus { get; set; }

        private void NavigateToNewSale()
        {
            // The null argument means the target view model receives no navigation parameter.
            _navigationService.NavigateTo<NewSaleVM>(null);
        }

        private void NavigateToHistory()
        {
            _navigationService.NavigateTo<HistoryVM>(null);
        }

        /// <summary>
        /// Public and bound to OKCommand, so both the view's OK action and code can return the
        /// screen to "NORMAL".
        /// </summary>
        public void InitialState()
        {
            ViewState = "NORMAL";
        }
    }
}
