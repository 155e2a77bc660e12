/*
 * Pages through revenue installment results for a view. Changing the date range, category, client
 * name or ordering rebuilds the installment search model and searches again from offset zero. The
 * grid's update command fetches the next page and appends it. A counter bumped by each new search
 * lets both request paths ignore answers that arrive after a newer search started.
 * SetInstallmentsList moves the offset and swaps the list together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Domain.Model;
using System.Windows.Input;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper.Extensions;

namespace TalbeDex.UI.Windows.ViewModel.Modules.History
{
    public sealed class RevenueInstallmentsHistoryVM : NavigableViewModel
    {
        #region "Atributes"
        //ATRIBUTO DE CONTROLE DA PÁGINA
        private int _gridResultsStart = 0;
        // Counts the searches started; an answer of an older search or of its pages is dropped.
        private int _searchVersion;
        public ICommand OnPageLoaded { get; private set; }
        public ICommand UpdateGridCommand { get; private set; }
        public ICommand OnTryAgainClick { get; private set; }
        #endregion

        #region "Constructors"
        /// <summary>
        /// OnPageLoaded goes through PrepareSearch, so the model reflects the current filters.
        /// OnTryAgainClick calls SearchRevenueInstallments directly, with whatever model, Direction
        /// and Sort are already set.
        /// </summary>
        public RevenueInstallmentsHistoryVM(IRevenueInstallmentsREP revenueInstallmentsREP)
        {
            _revenueInstallmentsREP = revenueInstallmentsREP;

            UpdateGridCommand = new Command(UpdateList);
            OnTryAgainClick = new Command(SearchRevenueInstallments);
            OnPageLoaded = new Command(PrepareSearch);
        }
        #endregion

        #region "Properties"

        public override NavigationPageType PageType { get { return NavigationPageType.TopLevel; } }

        public static string MainWindowHeader
        {
            get
            {
                return TalbeDex.UI.Windows.Helper.TranslationHelper.GetUIString(TalbeDex.UI.Windows.Helper.Enums.MessagesEnum.Receipts);
            }
        }

        private string _viewState = "NORMAL";
        /// <summary>
        /// Assigning the current value again is ignored and raises no notification. The view reads
        /// this string to choose between loading, rows, empty, error and row-limit displays.
        /// </summary>
        public string ViewState
        {
            get { return _viewState; }
            set
            {
                if (value == _viewState) return;
                _viewState = value;
                RaisePropertyChanged("ViewState");
            }
        }
        private List<RevenueInstallmentDto> _installmentsList;
        /// <summary>
        /// The getter never returns null, because it creates an empty list on demand. In-place
        /// changes such as Clear raise no notification; only the setter does.
        /// </summary>
        public List<RevenueInstallmentDto> InstallmentsList
        {
            get
            {
                if (_installmentsList == null)
                {
                    _installmentsList = new List<RevenueInstallmentDto>();
                }
                return _installmentsList;
            }
            set
            {
                _installmentsList = value;
                RaisePropertyChanged("InstallmentsList");
            }
        }


        //ATRIBUTOS DE PESQUISA
        private readonly IRevenueInstallmentsREP _revenueInstallmentsREP;

        private DateRangeEnum _date;
        /// <summary>
        /// Every filter setter skips an identical value. Any other value triggers PrepareSearch,
        /// which discards the loaded rows and searches again from the start.
        /// </summary>
        public DateRangeEnum Date
        {
            get { return _date; }
            set
            {
                if (value == _date) return;
                _date = value;
                PrepareSearch();
            }
        }
        private RevenueCategoryEnum _revenueCategory;
        public RevenueCategoryEnum RevenueCategory
        {
            get { return _revenueCategory; }
            set
            {
                if (value == _revenueCategory) return;
                _revenueCategory = value;
                PrepareSearch();
            }
        }
        private string _clientName = string.Empty;
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                if (value == _clientName) return;
                _clientName = value;
                PrepareSearch();
            }
        }
        private RevenueSearchOrderEnum _ordenation;
        public RevenueSearchOrderEnum Ordenation
        {
            get { return _ordenation; }
            set
            {
                if (value == _ordenation) return;
                _ordenation = value;
                PrepareSearch();
            }
        }
        /// <summary>
        /// These hold the description texts of the current ordering, set by PrepareSearch and sent
        /// with every Find request.
        /// </summary>
        public string Direction { get; set; }
        public string Sort { get; set; }
        private SearchRevenueInstallmentMOD _searchMOD;
        public SearchRevenueInstallmentMOD SearchMOD
        {
            get
            {
                if (_searchMOD == null)
                {
                    _searchMOD = new SearchRevenueInstallmentMOD();
                }
                return _searchMOD;
            }
            set { _searchMOD = value; }
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// The date range becomes ReceiptPeriod through DateTimeHelper. A category of None becomes
        /// null, and any other becomes its numeric value as text. The client name is trimmed. The
        /// ordering attribute on Ordenation yields direction and sort members, whose
        /// DescriptionAttribute texts are stored before the search runs.
        /// </summary>
        private void PrepareSearch()
        {
            SearchMOD.ReceiptPeriod = DateTimeHelper.CalculateDateTimeInterval(Date);
            SearchMOD.RevenueCategory = (this.RevenueCategory == RevenueCategoryEnum.None ? null : ((Int32)_revenueCategory).ToString());
            SearchMOD.ClientName = this.ClientName.Trim();
            DirectionEnum direction = Ordenation.GetAttributeValue<RevenueSearchOrderAttribute, DirectionEnum>(attribute => attribute.Direction);
            RevenueSortEnum sort = Ordenation.GetAttributeValue<RevenueSearchOrderAttribute, RevenueSortEnum>(attribute => attribute.Sort);
            Direction = direction.GetAttributeValue<DescriptionAttribute, string>(el => el.Description);
            Sort = sort.GetAttributeValue<DescriptionAttribute, string>(el => el.Description);

            SearchRevenueInstallments();
        }
        /// <summary>
        /// Fetches the next page when the grid asks for more. Reaching ResultsLimit rows switches
        /// to GRIDLIMIT instead of requesting, so with a limit of 200 the grid stops growing at 200
        /// rows.
        /// </summary>
        private async void UpdateList()
        {

            if (InstallmentsList.Count >= PaginationHelper.ResultsLimit)
            {
                ViewState = "GRIDLIMIT";
                return;
            }

            // Paging guard: the list count matches the offset only after full pages of 40, so a
            // partial last page blocks another request, as does a load still running (BUSY or
            // UPDATINGGRID). Example: 120 rows at offset 120 loads rows 120 to 159; 130 rows at
            // offset 120 stops here.
            if (InstallmentsList.Count != _gridResultsStart || ViewState == "BUSY" || ViewState == "UPDATINGGRID") return;

            ViewState = "UPDATINGGRID";

            // The version is only read here. If a new search starts while this request is pending,
            // the numbers differ afterwards and the result is ignored.
            var searchVersion = _searchVersion;
            var r = await _revenueInstallmentsREP.Find(SearchMOD, _gridResultsStart, PaginationHelper.ResultsInterval, Direction, Sort);
            if (searchVersion != _searchVersion) return;

            // On failure the loaded rows stay, a generic search-error dialog appears and the state
            // returns to NORMAL. Because the offset did not move, the next update requests the
            // same page.
            if (r.Error != null)
            {
                MessengerInstance.Send(new CustomDialogMessage<String>(TalbeDex.UI.Windows.Helper.TranslationHelper.GetUIString(TalbeDex.UI.Windows.Helper.Enums.MessagesEnum.SearchTransactionsError),
                      TalbeDex.UI.Windows.Helper.TranslationHelper.GetUIString(TalbeDex.UI.Windows.Helper.Enums.MessagesEnum.Error), this, null));
                ViewState = "NORMAL";
                return;
            }

            SetInstallmentsList(r.Response);
        }

        /// <summary>
        /// Replaces any rows with a new first-page search. Incrementing _searchVersion before the
        /// await invalidates every request still pending from earlier searches or page loads.
        /// </summary>
        private async void SearchRevenueInstallments()
        {

            ViewState = "BUSY";
            InstallmentsList.Clear();
            _gridResultsStart = 0;
            var searchVersion = ++_searchVersion;
            var r = await _revenueInstallmentsREP.Find(SearchMOD, _gridResultsStart, PaginationHelper.ResultsInterval, Direction, Sort);
            if (searchVersion != _searchVersion) return;

            if (r.Error != null)
            {
                // If the unauthorized-error helper returns true, the method returns at once and
                // leaves ViewState unchanged.
                if (HttpHelper.HandleUnauthorizedError(r.Error)) return;

                // A communication failure shows ERROR so the view can offer the try-again command.
                // Any other error appears in a dialog with its translated message, and the grid is
                // marked empty.
                if (r.Error.IsComunicationError())
                {
                    ViewState = "ERROR";
                    return;
                }

                MessengerInstance.Send(new CustomDialogMessage<String>(TalbeDex.UI.Windows.Helper.TranslationHelper.GetUIString(r.Error.Message),
                      TalbeDex.UI.Windows.Helper.TranslationHelper.GetUIString(TalbeDex.UI.Windows.Helper.Enums.MessagesEnum.Error), this, null));

                ViewState = "NORESULTSGRID";
                return;
            }

            // An empty first page means no matches, so NORESULTSGRID is shown instead of an empty
            // NORMAL grid.
            if (r.Response.Count == 0)
            {
                ViewState = "NORESULTSGRID";
                return;
            }

            SetInstallmentsList(r.Response);
        }

        /// <summary>
        /// Merges the page into a new list and assigns it through the setter so the view is
        /// notified. With an interval of 40, three full pages give offset 120 and 120 rows, ready
        /// for the next update. A short page leaves the two unequal and ends paging.
        /// </summary>
        private void SetInstallmentsList(List<RevenueInstallmentDto> installmentsList)
        {

            if (installmentsList.Count == PaginationHelper.ResultsInterval)
            {
                _gridResultsStart += PaginationHelper.ResultsInterval;
            }
            List<RevenueInstallmentDto> newInstallmentsList = new List<RevenueInstallmentDto>();
            newInstallmentsList.AddRange(this.InstallmentsList);
            newInstallmentsList.AddRange(installmentsList);

            this.InstallmentsList = newInstallmentsList;
            ViewState = "NORMAL";
        }
        #endregion
    }
}
