/*
 * Backs a paged transaction history screen. Changing the date range, status, category, ordering or
 * a valid client name calls PrepareSearch, which copies the filters into the shared SearchMOD,
 * Direction and Sort and then starts SearchTransactions. That call loads the first page from
 * offset zero, while UpdateTransactions appends later pages from the same offset as long as the
 * view is idle. Both paths hand their rows to SetTransactionList, which moves the offset forward
 * only after a full page. The ViewState strings (BUSY, UPDATINGGRID, GRIDLIMIT, ERROR,
 * NORESULTSGRID, NORMAL) tell the view what to show.
 */
using System.Windows.Input;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Navigation;
using System.Collections.Generic;
using System.ComponentModel;
using TalbeDex.UI.Windows.Domain.Model;
using System.Windows;
using TalbeDex.UI.Windows.Helper.Extensions;

namespace TalbeDex.UI.Windows.ViewModel.Modules.History
{
    public class HistoryVM : NavigableViewModel
    {
        /// <summary>
        /// Offset of the next page to request. After a short page it stays at its old value, so it
        /// falls behind the row count.
        /// </summary>
        private int _gridResultsStart;
        private readonly ITransactionREP _transactionREP;
        private readonly ICategoryREP _categoryREP;
        private readonly INavigationService _navigationService;
        private List<TransactionMOD> _transactionList;
        private Visibility _categoryComboBoxVisibility;
        private List<CategoryOptionMOD> _categoryOptionsSourceList;
        private DateRangeEnum _date;
        private TransactionStatusMerchantEnum _status;
        private string _category;
        private TransactionSearchOrderEnum _ordenation;
        private SearchTransactionMOD _searchMOD;
        // Counts the searches started; an answer of an older search or of its pages is dropped.
        private int _searchVersion;
        private string _viewState = "NORMAL";
        private ClientNameSearchFilterMOD _clientNameSearchFilterMOD = new ClientNameSearchFilterMOD();

        public HistoryVM(ITransactionREP transactionREP, ICategoryREP categoryREP, INavigationService navigationService)
        {
            _transactionREP = transactionREP;
            _categoryREP = categoryREP;
            _navigationService = navigationService;

            // Loading the page builds the search from the current filter values, and try again
            // reruns the last SearchMOD without rebuilding it.
            OnGridItemClick = new Command(NavigateToDetails);
            UpdateGridCommand = new Command(UpdateTransactions);
            OnTryAgainClick = new Command(SearchTransactions);
            OnPageLoaded = new Command(PrepareSearch);
            OnClientNameLostFocus = new Command(SanitizeClientName);
            // Client name edits start a search through ClientNameSearchFilterMOD_PropertyChanged,
            // not through a setter on this class.
            ClientNameSearchFilterMOD.PropertyChanged += ClientNameSearchFilterMOD_PropertyChanged;
            // GetCategoriesOptions is async void, so the constructor returns before the category
            // options arrive.
            GetCategoriesOptions();
        }

        /// <summary>
        /// Sets BUSY, which also blocks paging in UpdateTransactions until a search sets another
        /// state. On a repository error the category combo box is collapsed and the list is left
        /// empty.
        /// </summary>
        public async void GetCategoriesOptions()
        {
            ViewState = "BUSY";
            var response = await _categoryREP.GetTransactionCategoryOptionsAsync();
            if (response.Error != null)
            {
                CategoryComboBoxVisibility = Visibility.Collapsed;
                return;
            }

            var options = new List<CategoryOptionMOD>();
            // The translated "all categories" entry is placed first, ahead of the options the
            // repository returned.
            options.Add(new CategoryOptionMOD(null, TranslationHelper.GetUIString(MessagesEnum.AllCategories), null));
            options.AddRange(response.Response);
            CategoryOptionsSourceList = options;
        }

        /*Commands*/
        public ICommand OnPageLoaded { get; private set; }
        public ICommand OnGridItemClick { get; private set; }
        public ICommand UpdateGridCommand { get; private set; }
        public ICommand OnTryAgainClick { get; private set; }
        public ICommand OnClientNameLostFocus { get; private set; }

        /*Properties*/
        public override NavigationPageType PageType
        {
            get { return NavigationPageType.TopLevel; }
        }

        public static string MainWindowHeader
        {
            get
            {
                return TranslationHelper.GetUIString(MessagesEnum.Operations);
            }
        }

        public string ViewState
        {
            get { return _viewState; }
            set
            {
                // Assigning the same state string again raises no notification.
                if (value != _viewState)
                {
                    _viewState = value;
                    RaisePropertyChanged("ViewState");
                }
            }
        }

        public List<TransactionMOD> TransactionList
        {
            get
            {
                // Created on first read, so Count and Clear in the search methods never meet a
                // null list.
                if (_transactionList == null)
                    _transactionList = new List<TransactionMOD>();
                return _transactionList;
            }
            set
            {
                _transactionList = value;
                RaisePropertyChanged("TransactionList");
            }
        }

        public TransactionMOD SelectedTransaction { get; set; }

        public Visibility CategoryComboBoxVisibility
        {
            get
            {
                return _categoryComboBoxVisibility;
            }
            set
            {
                _categoryComboBoxVisibility = value;
                RaisePropertyChanged("CategoryComboBoxVisibility");
            }
        }

        public List<CategoryOptionMOD> CategoryOptionsSourceList
        {
            get
            {
                if (_categoryOptionsSourceList == null)
                    _categoryOptionsSourceList = new List<CategoryOptionMOD>();
                return _categoryOptionsSourceList;
            }
            set
            {
                _categoryOptionsSourceList = value;
                RaisePropertyChanged("CategoryOptionsSourceList");
            }
        }

        public DateRangeEnum Date
        {
            get
            {
                return _date;
            }
            set
            {
                // Only a real change reruns the search; assigning the current value does nothing.
                // Status, Category and Ordenation follow the same rule.
                if (value != _date)
                {
                    _date = value;
                    PrepareSearch();
                }
            }
        }

        public TransactionStatusMerchantEnum Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (value != _status)
                {
                    _status = value;
                    PrepareSearch();
                }
            }
        }

        public string Category
        {
            get
            {
                return _category;
            }
            set
            {
                if (value != _category)
                {
                    _category = value;
                    PrepareSearch();
                }
            }
        }

        public ClientNameSearchFilterMOD ClientNameSearchFilterMOD
        {
            get
            {
                if (_clientNameSearchFilterMOD == null)
                    _clientNameSearchFilterMOD = new ClientNameSearchFilterMOD();
                return _clientNameSearchFilterMOD;
            }
            set
            {
                _clientNameSearchFilterMOD = value;
                // The notification is raised on the new filter object under the name
                // "NewTransactionMOD".
                _clientNameSearchFilterMOD.RaisePropertyChanged("NewTransactionMOD");
            }
        }

        public TransactionSearchOrderEnum Ordenation
        {
            get
            {
                return _ordenation;
            }
            set
            {
                if (value != _ordenation)
                {
                    _ordenation = value;
                    PrepareSearch();
                }
            }
        }

        public string Direction { get; set; }

        public string Sort { get; set; }

        public SearchTransactionMOD SearchMOD
        {
            get
            {
                if (_searchMOD == null)
                    _searchMOD = new SearchTransactionMOD();
                return _searchMOD;
            }
            set
            {
                _searchMOD = value;
            }
        }

        private void PrepareSearch()
        {
            // Every filter is copied each time, so SearchMOD always reflects all current filters
            // and not just the one that changed.
            SearchMOD.Date = DateTimeHelper.CalculateDateTimeInterval(Date);
            SearchMOD.TransactionCategories = Category;
            SearchMOD.Name = ClientNameSearchFilterMOD.ClientName.Trim();

            // Each ordering value carries a TransactionSearchOrderAttribute. Its Direction and
            // Sort members are enums whose Description strings become the Direction and Sort sent
            // to the repository.
            var direction = Ordenation.GetAttributeValue((TransactionSearchOrderAttribute att) => att.Direction);
            var sort = Ordenation.GetAttributeValue((TransactionSearchOrderAttribute att) => att.Sort);
            Direction = direction.GetAttributeValue((DescriptionAttribute att) => att.Description);
            Sort = sort.GetAttributeValue((DescriptionAttribute att) => att.Description);

            // NONE means no status filter and sends null. Any other status is sent as its integer
            // value in text, so a value of 2 becomes "2".
            SearchMOD.StatusMerchant = Status == TransactionStatusMerchantEnum.NONE ? null : ((int)Status).ToString();

            SearchTransactions();
        }

        private async void UpdateTransactions()
        {
            // Once the list holds ResultsLimit rows, no further page is requested and the view
            // switches to GRIDLIMIT.
            if (TransactionList.Count >= PaginationHelper.ResultsLimit)
            {
                ViewState = "GRIDLIMIT";
                return;
            }

            // A page is fetched only when the list length equals the next offset. After a short
            // page the offset stays behind the count, so scrolling stops loading. A scroll that
            // fires while a request is in flight is also skipped, because the view is still BUSY
            // or UPDATINGGRID.
            if (TransactionList.Count != _gridResultsStart || ViewState == "BUSY" || ViewState == "UPDATINGGRID") return;

            ViewState = "UPDATINGGRID";
            // The version is captured before the await. If a new search starts meanwhile, the
            // answer that arrives for this page is dropped.
            var searchVersion = _searchVersion;
            var response = await _transactionREP.GetTransactionListAsync(SearchMOD, _gridResultsStart, PaginationHelper.ResultsInterval, Direction, Sort);
            if (searchVersion != _searchVersion) return;
            if (response.Error != null)
            {
                MessengerInstance.Send(new CustomDialogMessage<string>(
                        TranslationHelper.GetUIString(MessagesEnum.SearchTransactionsError),
                        TranslationHelper.GetUIString(MessagesEnum.Error),
                        this));
                // The offset is left unchanged, so the next scroll asks for the same page again.
                ViewState = "NORMAL";
                return;
            }

            SetTransactionList(response.Response);
        }

        private async void SearchTransactions()
        {
            // BUSY keeps UpdateTransactions from requesting pages while the first page is loading.
            ViewState = "BUSY";
            // Clearing the rows and resetting the offset to zero starts this search over; the new
            // version makes an older search, or a page of one, drop its answer.
            TransactionList.Clear();
            _gridResultsStart = 0;
            var searchVersion = ++_searchVersion;

            var response = await _transactionREP.GetTransactionListAsync(SearchMOD, _gridResultsStart, PaginationHelper.ResultsInterval, Direction, Sort);
            if (searchVersion != _searchVersion) return;
            if (response.Error != null)
            {
                // When HandleUnauthorizedError reports that it handled the error, nothing else
                // happens here and ViewState stays BUSY.
                if (HttpHelper.HandleUnauthorizedError(response.Error))
                    return;

                // A communication error shows the ERROR state, whose try-again command reruns this
                // method. Any other error shows a dialog with the translated error message and
                // then the no-results grid.
                if (response.Error.IsComunicationError())
                {
                    ViewState = "ERROR";
                }
                else
                {
                    MessengerInstance.Send(new CustomDialogMessage<string>(
                            TranslationHelper.GetUIString(response.Error.Message),
                            TranslationHelper.GetUIString(MessagesEnum.Error),
                            this));

                    ViewState = "NORESULTSGRID";
                }
                return;
            }

            // An empty first page shows NORESULTSGRID. The offset stays at zero and the list stays
            // empty.
            if (response.Response.Count == 0)
            {
                ViewState = "NORESULTSGRID";
                return;
            }

            SetTransactionList(response.Response);
        }

        private void SetTransactionList(List<TransactionMOD> transactionList)
        {
            // Example with ResultsInterval at 20: a first page of 20 rows moves the offset to 20
            // and the count to 20, so the next scroll fetches from offset 20. A later page of 12
            // rows leaves the offset at 20 while the count becomes 32, and the count-versus-offset
            // check in UpdateTransactions then stops further loading.
            if (transactionList.Count == PaginationHelper.ResultsInterval)
            {
                _gridResultsStart = _gridResultsStart + PaginationHelper.ResultsInterval;
            }

            // A new list is built and assigned because a List raises no change events of its own.
            // Assigning through the TransactionList setter raises the notification the grid needs.
            var newTransactionList = new List<TransactionMOD>();
            newTransactionList.AddRange(TransactionList);
            newTransactionList.AddRange(transactionList);
            TransactionList = newTransactionList;
            ViewState = "NORMAL";
        }

        /// <summary>
        /// The selected transaction is passed as the navigation parameter for DetailsVM. With no
        /// selection, nothing happens.
        /// </summary>
        public void NavigateToDetails()
        {
            if (SelectedTransaction != null)
                _navigationService.NavigateTo<DetailsVM>(SelectedTransaction);
        }

        private void SanitizeClientName()
        {
            // A client name shorter than three characters is cleared when the field loses focus.
            // If the filter model raises ClientName for that change and reports IsValid, the
            // handler below searches again.
            if (ClientNameSearchFilterMOD.ClientName.Length < 3)
                ClientNameSearchFilterMOD.ClientName = string.Empty;
        }

        private void ClientNameSearchFilterMOD_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a ClientName change on a model that reports IsValid starts a search; every
            // other property change is ignored.
            if (((ClientNameSearchFilterMOD)sender).IsValid && e.PropertyName == "ClientName")
            {
                PrepareSearch();
            }
        }
    }
}
