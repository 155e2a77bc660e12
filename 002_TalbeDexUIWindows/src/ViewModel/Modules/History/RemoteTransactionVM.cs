/*
 * Shows a paged list of remote transactions that can be filtered, cancelled one at a time, or
 * opened in the sale page. A change to ClientName, Date, Status or Ordenation goes through
 * PrepareSearch, which rebuilds SearchMOD, Direction and Sort and then calls SearchTransactions.
 * SearchTransactions clears the list and fetches the first page, and UpdateTransactions appends
 * further pages from _gridResultsStart. Both load paths pass their rows to SetTransactionList and
 * share the offset, the search version counter and the ViewState string, which also stops loads
 * from overlapping.
 */
using System.Collections.Generic;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Domain.Repository;
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.Integrator.Core.Enums;
using System.ComponentModel;
using TalbeDex.UI.Windows.Helper.Extensions;
using static TalbeDex.UI.Windows.Helper.Enums.EnumExtensions;

namespace TalbeDex.UI.Windows.ViewModel.Modules.History
{
    public sealed class RemoteTransactionVM : NavigableViewModel
    {
        /// <summary>
        /// Offset of the next page to request. It advances only when a full page arrives, so it
        /// equals TransactionList.Count while more rows may still exist.
        /// </summary>
        private int _gridResultsStart = 0;
        private readonly IRemoteTransactionREP _transactionREP;
        private readonly INavigationService _navigationService;
        private List<RemoteTransactionMOD> _transactionList;
        /// <summary>
        /// Values used here are NORMAL, BUSY, UPDATINGGRID, GRIDLIMIT, ERROR and NORESULTSGRID.
        /// UpdateTransactions reads this value to decide whether a load is already running.
        /// </summary>
        private string _viewState = "NORMAL";
        private DateRangeEnum _date;
        private TransactionStatusMerchantEnum _status;
        private TransactionSearchOrderEnum _ordenation;
        private string _clientName = string.Empty;
        private SearchRemoteTransactionMOD _searchMOD;
        // Counts the searches started; an answer of an older search or of its pages is dropped.
        private int _searchVersion;

        /// <summary>
        /// OnPageLoaded runs PrepareSearch, so the first load builds the query. OnTryAgainClick
        /// calls SearchTransactions directly and reuses the SearchMOD, Direction and Sort already
        /// built.
        /// </summary>
        public RemoteTransactionVM(IRemoteTransactionREP transactionREP,
            INavigationService navigationService)
        {
            _transactionREP = transactionREP;
            _navigationService = navigationService;
            OnGridItemClick = new Command(OpenRemoteTransaction);
            OnRemoveItemClick = new RelayCommand<object>(RemoveRemoteTransaction);
            UpdateGridCommand = new Command(UpdateTransactions);
            OnTryAgainClick = new Command(SearchTransactions);
            OnPageLoaded = new Command(PrepareSearch);
        }

        public ICommand OnGridItemClick { get; private set; }
        public ICommand OnPageLoaded { get; private set; }
        public ICommand OnRemoveItemClick { get; private set; }
        public ICommand UpdateGridCommand { get; private set; }
        public ICommand OnTryAgainClick { get; private set; }

        public override NavigationPageType PageType => NavigationPageType.TopLevel;
        public static string MainWindowHeader => TranslationHelper.GetUIString(MessagesEnum.RemoteOperations);

        public string ViewState
        {
            get { return _viewState; }
            set
            {
                if (value != _viewState)
                {
                    _viewState = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The getter creates an empty list on first use, so Count and Clear never meet null.
        /// SetTransactionList assigns a new instance through the setter so that a change
        /// notification is raised.
        /// </summary>
        public List<RemoteTransactionMOD> TransactionList
        {
            get
            {
                if (_transactionList == null)
                    _transactionList = new List<RemoteTransactionMOD>();

                return _transactionList;
            }

            set
            {
                _transactionList = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// This setter and the Date, Status and Ordenation setters ignore an unchanged value.
        /// Otherwise they restart the search from the first page, and none of them raises a change
        /// notification itself.
        /// </summary>
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                if (value != _clientName)
                {
                    _clientName = value;
                    PrepareSearch();
                }
            }
        }

        /// <summary>
        /// OpenRemoteTransaction reads this value, and RemoveRemoteTransaction overwrites it with
        /// its command parameter.
        /// </summary>
        public RemoteTransactionMOD SelectedTransaction { get; set; }

        public DateRangeEnum Date
        {
            get { return _date; }
            set
            {
                if (value != _date)
                {
                    _date = value;
                    PrepareSearch();
                }
            }
        }

        public TransactionStatusMerchantEnum Status
        {
            get { return _status; }
            set
            {
                if (value != _status)
                {
                    _status = value;
                    PrepareSearch();
                }
            }
        }

        public TransactionSearchOrderEnum Ordenation
        {
            get { return _ordenation; }
            set
            {
                if (value != _ordenation)
                {
                    _ordenation = value;
                    PrepareSearch();
                }
            }
        }

        /// <summary>
        /// These hold the Description texts that PrepareSearch derives, and every list request
        /// passes them unchanged.
        /// </summary>
        public string Direction { get; set; }
        public string Sort { get; set; }

        /// <summary>
        /// PrepareSearch modifies this same instance, so every page of one search uses the same
        /// Date and ClientName.
        /// </summary>
        public SearchRemoteTransactionMOD SearchMOD
        {
            get
            {
                if (_searchMOD == null)
                    _searchMOD = new SearchRemoteTransactionMOD();

                return _searchMOD;
            }
            set
            {
                _searchMOD = value;
            }
        }

        private void PrepareSearch()
        {
            // The date range enum is turned into a concrete interval each time, and the client
            // name is trimmed so that surrounding spaces do not change the query.
            SearchMOD.Date = DateTimeHelper.CalculateDateTimeInterval(Date);
            SearchMOD.ClientName = ClientName.Trim();

            // The TransactionSearchOrderAttribute on the Ordenation member names one DirectionEnum
            // value and one TransactionSortEnum value. Each of these is then mapped through its
            // DescriptionAttribute to the string the repository takes.
            DirectionEnum direction = Ordenation.GetAttributeValue<TransactionSearchOrderAttribute, DirectionEnum>(att => att.Direction);
            TransactionSortEnum sort = Ordenation.GetAttributeValue<TransactionSearchOrderAttribute, TransactionSortEnum>(att => att.Sort);

            Direction = direction.GetAttributeValue<DescriptionAttribute, string>(att => att.Description);
            Sort = sort.GetAttributeValue<DescriptionAttribute, string>(att => att.Description);

            SearchTransactions();
        }

        private async void UpdateTransactions()
        {
            // Once the list holds ResultsLimit rows or more, no further page is requested and
            // GRIDLIMIT is shown.
            if (TransactionList.Count >= PaginationHelper.ResultsLimit)
            {
                ViewState = "GRIDLIMIT";
                return;
            }

            // Count differs from the offset once the last page came back short, and a load still
            // running shows BUSY or UPDATINGGRID, so nothing more is requested.
            if (TransactionList.Count != _gridResultsStart || ViewState == "BUSY" || ViewState == "UPDATINGGRID")
                return;

            ViewState = "UPDATINGGRID";

            // If a new search starts during the await, this page belongs to the old query. It is
            // dropped without touching ViewState, which the newer search now owns.
            int searchVersion = _searchVersion;
            RequestResponse<List<RemoteTransactionMOD>> result = await _transactionREP.GetTransactionListAsync(SearchMOD, _gridResultsStart, PaginationHelper.ResultsInterval, Direction, Sort);
            if (searchVersion != _searchVersion)
                return;

            // On failure the rows loaded so far and the offset are kept, so the next update asks
            // for the same page again.
            if (result.Error != null)
            {
                MessengerInstance.Send(new CustomDialogMessage<string>(
                    TranslationHelper.GetUIString(MessagesEnum.SearchTransactionsError),
                    TranslationHelper.GetUIString(MessagesEnum.Error),
                    this));
                ViewState = "NORMAL";
                return;
            }
            SetTransactionList(result.Response);
        }

        private async void SearchTransactions()
        {
            // BUSY is set first so that UpdateTransactions cannot start a page. Then the offset is
            // reset and the version is incremented, which makes any page still in flight be
            // discarded.
            ViewState = "BUSY";
            TransactionList.Clear();
            _gridResultsStart = 0;
            int searchVersion = ++_searchVersion;
            RequestResponse<List<RemoteTransactionMOD>> result = await _transactionREP.GetTransactionListAsync(SearchMOD, _gridResultsStart, PaginationHelper.ResultsInterval, Direction, Sort);
            if (searchVersion != _searchVersion)
                return;

            if (result.Error != null)
            {
                // When the helper reports that it handled an unauthorized error, nothing more is
                // done here. A communication error shows ERROR, from which OnTryAgainClick reruns
                // this method. Any other error shows the translated server message and an empty
                // grid.
                if (HttpHelper.HandleUnauthorizedError(result.Error))
                    return;

                if (result.Error.IsComunicationError())
                {
                    ViewState = "ERROR";
                }
                else
                {
                    MessengerInstance.Send(new CustomDialogMessage<string>(
                        TranslationHelper.GetUIString(result.Error.Message),
                        TranslationHelper.GetUIString(MessagesEnum.Error),
                        this));
                    ViewState = "NORESULTSGRID";
                }
                return;
            }

            // An empty first page leaves the offset at 0 and the list empty.
            if (result.Response.Count == 0)
            {
                ViewState = "NORESULTSGRID";
                return;
            }

            SetTransactionList(result.Response);
        }

        private void SetTransactionList(List<RemoteTransactionMOD> transactionList)
        {
            // Say ResultsInterval is 20. A first page of 20 moves the offset to 20, and Count 20
            // equals the offset, so another page may load. A next page of 7 leaves the offset at
            // 20 while Count becomes 27, and further updates stop.
            if (transactionList.Count == PaginationHelper.ResultsInterval)
                _gridResultsStart += PaginationHelper.ResultsInterval;

            List<RemoteTransactionMOD> newTransactionList = new List<RemoteTransactionMOD>();
            // Existing rows are copied ahead of the new page, so order is preserved across pages.
            newTransactionList.AddRange(TransactionList);

            newTransactionList.AddRange(transactionList);

            TransactionList = newTransactionList;
            ViewState = "NORMAL";
        }

        /// <summary>
        /// On success PrepareSearch reloads the first page under the current filters. Errors are
        /// handled as in SearchTransactions, except that a non-communication error returns to
        /// NORMAL and keeps the current rows.
        /// </summary>
        public async void RemoveRemoteTransaction(object param)
        {
            SelectedTransaction = (RemoteTransactionMOD)param;
            
            if (SelectedTransaction != null)
            {
                ViewState = "BUSY";

                RequestResponse<bool> result = await _transactionREP.CancelTransactionAsync(SelectedTransaction.Id);

                if (result.Error != null)
                {
                    if (HttpHelper.HandleUnauthorizedError(result.Error))
                        return;

                    if (result.Error.IsComunicationError())
                    {
                        ViewState = "ERROR";
                    }
                    else
                    {
                        MessengerInstance.Send(new CustomDialogMessage<string>(
                            TranslationHelper.GetUIString(result.Error.Message),
                            TranslationHelper.GetUIString(MessagesEnum.Error),
                            this));
                        ViewState = "NORMAL";
                    }
                    return;
                }

                PrepareSearch();
            }
        }

        public void OpenRemoteTransaction()
        {
            if (SelectedTransaction != null)
            {
                ViewState = "BUSY";
                // ViewState stays BUSY after the navigation call. The DTO marks the sale as a
                // RemoteTransaction and carries the selected item.
                _navigationService.NavigateTo<NewSaleVM>(new NewSaleNavigationDTO { RemoteTransaction = SelectedTransaction, TransactionType = NewSaleNavigationDTO.TransactionTypeEnum.RemoteTransaction});
            }
        }
    }
}
