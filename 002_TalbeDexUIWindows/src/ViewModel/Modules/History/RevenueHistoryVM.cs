/*
 * Runs a paged revenue search for a view. Changing the date range, category, client name or
 * ordering rebuilds the search model and starts a new first-page search, and the grid's update
 * command appends later pages. SearchRevenues resets the offset and list and bumps a version
 * counter. UpdateRevenues only reads that counter, so an answer that arrives after a newer search
 * began is dropped. ViewState strings tell the view which state to show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Domain.Model;
using System.Windows.Input;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;

namespace TalbeDex.UI.Windows.ViewModel.Modules.History
{
    public sealed class RevenueHistoryVM : NavigableViewModel
    {
        #region "Atributes"
        //ATRIBUTO DE CONTROLE DA PÁGINA
        private int _gridResultsStart = 0;
        // Counts the searches started; an answer of an older search or of its pages is dropped.
        private int _searchVersion;
        public ICommand OnPageLoaded { get; private set; }
        public ICommand OnGridItemClick { get; private set; }
        public ICommand UpdateGridCommand { get; private set; }
        public ICommand OnTryAgainClick { get; private set; }
        #endregion

        #region "Constructors"
        /// <summary>
        /// The page-load command rebuilds the search model from the current filters before
        /// searching. The try-again command searches again with the model, Direction and Sort left
        /// by the last PrepareSearch.
        /// </summary>
        public RevenueHistoryVM(IRevenueREP revenueREP)
        {
            _revenueREP = revenueREP;

            UpdateGridCommand = new Command(UpdateRevenues);
            OnTryAgainClick = new Command(SearchRevenues);
            OnPageLoaded = new Command(PrepareSearch);
        }
        #endregion

        #region "Properties"

        public override NavigationPageType PageType { get { return NavigationPageType.TopLevel; } }

        public static string MainWindowHeader
        {
            get
            {
                return TalbeDex.UI.Windows.Helper.TranslationHelper.GetUIString(TalbeDex.UI.Windows.Helper.Enums.MessagesEnum.Finances);
            }
        }

        private string _viewState = "NORMAL";
        /// <summary>
        /// Holds one of NORMAL, BUSY, UPDATINGGRID, GRIDLIMIT, ERROR or NORESULTSGRID. Setting the
        /// same state again raises no change notification.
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
        private List<RevenueDto> _revenueList;
        /// <summary>
        /// The getter creates an empty list on first read, so Count and Clear need no null check.
        /// Only assignment through the setter raises the change notification, which is why
        /// SetRevenueList builds and assigns a new list.
        /// </summary>
        public List<RevenueDto> RevenueList
        {
            get
            {
                if (_revenueList == null)
                {
                    _revenueList = new List<RevenueDto>();
                }
                return _revenueList;
            }
            set
            {
                _revenueList = value;
                RaisePropertyChanged("RevenueList");
            }
        }

        private readonly IRevenueREP _revenueREP;

        //ATRIBUTOS DE PESQUISA

        private DateRangeEnum _date;
        /// <summary>
        /// Each filter setter below ignores an unchanged value. Any other value runs PrepareSearch,
        /// so every real change drops the loaded rows and searches again from the first page.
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
        /// These hold the description texts that PrepareSearch derives from Ordenation, and they
        /// are passed to every Find call, first page and later pages alike.
        /// </summary>
        public string Direction { get; set; }
        public string Sort { get; set; }
        private SearchRevenueMOD _searchMOD;
        public SearchRevenueMOD SearchMOD
        {
            get
            {
                if (_searchMOD == null)
                {
                    _searchMOD = new SearchRevenueMOD();
                }
                return _searchMOD;
            }
            set { _searchMOD = value; }
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// A category of None is sent as null and any other as its underlying number in text, so a
        /// value of 3 becomes "3". The client name is trimmed, so "  abc " becomes "abc". The
        /// RevenueSearchOrderAttribute on Ordenation names a direction and a sort member, and their
        /// DescriptionAttribute texts become Direction and Sort.
        /// </summary>
        private void PrepareSearch()
        {


            SearchMOD.Date = DateTimeHelper.CalculateDateTimeInterval(Date);

            SearchMOD.RevenueCategory = (this.RevenueCategory == RevenueCategoryEnum.None ? null : ((Int32)_revenueCategory).ToString());
            SearchMOD.ClientName = this.ClientName.Trim();
            DirectionEnum direction = Ordenation.GetAttributeValue<RevenueSearchOrderAttribute, DirectionEnum>(attribute => attribute.Direction);
            RevenueSortEnum sort = Ordenation.GetAttributeValue<RevenueSearchOrderAttribute, RevenueSortEnum>(attribute => attribute.Sort);
            Direction = direction.GetAttributeValue<DescriptionAttribute, string>(el => el.Description);
            Sort = sort.GetAttributeValue<DescriptionAttribute, string>(el => el.Description);

            SearchRevenues();
        }
        /// <summary>
        /// Requests ResultsInterval rows starting at _gridResultsStart. Once ResultsLimit rows or
        /// more are shown, it switches to GRIDLIMIT and requests nothing.
        /// </summary>
        private async void UpdateRevenues()
        {

            if (RevenueList.Count >= PaginationHelper.ResultsLimit)
            {
                ViewState = "GRIDLIMIT";
                return;
            }

            // Paging guard: _gridResultsStart only moves ahead when a full page of 40 arrived, so
            // a count that differs means the last page was partial (no more rows); a load still
            // running shows BUSY or UPDATINGGRID. Example: 80 rows with start 80 loads rows 80 to
            // 119; 95 rows with start 80 stops here.
            if (RevenueList.Count != _gridResultsStart || ViewState == "BUSY" || ViewState == "UPDATINGGRID") return;

            ViewState = "UPDATINGGRID";
            // The version is captured here, not incremented. A search started during the await
            // changes _searchVersion, so this page is discarded and the newer search's state is
            // left alone.
            var searchVersion = _searchVersion;

            var r = await _revenueREP.Find(_searchMOD, _gridResultsStart, PaginationHelper.ResultsInterval, Direction, Sort);
            if (searchVersion != _searchVersion) return;

            // A failed later page keeps the rows already shown, reports the error in a dialog and
            // returns to NORMAL. The offset is unchanged, so the next update asks for the same
            // page.
            if (r.Error != null)
            {
                MessengerInstance.Send(new CustomDialogMessage<String>(TalbeDex.UI.Windows.Helper.TranslationHelper.GetUIString(TalbeDex.UI.Windows.Helper.Enums.MessagesEnum.SearchTransactionsError),
                      TalbeDex.UI.Windows.Helper.TranslationHelper.GetUIString(TalbeDex.UI.Windows.Helper.Enums.MessagesEnum.Error), this, null));
                ViewState = "NORMAL";
                return;
            }

            SetRevenueList(r.Response);
        }

        /// <summary>
        /// Shows BUSY, empties the list, resets the offset to zero and takes a new version number
        /// before requesting the first page.
        /// </summary>
        private async void SearchRevenues()
        {

            ViewState = "BUSY";
            RevenueList.Clear();
            _gridResultsStart = 0;
            var searchVersion = ++_searchVersion;
            var r = await _revenueREP.Find(_searchMOD, _gridResultsStart, PaginationHelper.ResultsInterval, Direction, Sort);
            if (searchVersion != _searchVersion) return;

            if (r.Error != null)
            {
                // When the helper reports that it handled the unauthorized error, the method stops
                // without changing ViewState.
                if (HttpHelper.HandleUnauthorizedError(r.Error)) return;

                // A communication error shows the ERROR state, where the try-again command can
                // repeat the search. Other errors show their translated message in a dialog and
                // leave an empty grid.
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

            // An empty first page shows NORESULTSGRID rather than an empty grid in NORMAL.
            if (r.Response.Count == 0)
            {
                ViewState = "NORESULTSGRID";
                return;
            }

            SetRevenueList(r.Response);
        }

        /// <summary>
        /// The offset moves ahead only after a full page. With an interval of 40, a 40-row page at
        /// offset 0 moves it to 40. A 25-row page leaves it at 0, so the count of 25 no longer
        /// matches and further updates stop.
        /// </summary>
        private void SetRevenueList(List<RevenueDto> revenueList)
        {

            if (revenueList.Count == PaginationHelper.ResultsInterval)
            {
                _gridResultsStart += PaginationHelper.ResultsInterval;
            }
            List<RevenueDto> newRevenueList = new List<RevenueDto>();
            newRevenueList.AddRange(this.RevenueList);
            newRevenueList.AddRange(revenueList);

            this.RevenueList = newRevenueList;
            ViewState = "NORMAL";
        }

        #endregion
    }
}
