/*
 * Backs a catalog page where the user picks priced items, adds free-standing amounts and
 * discounts, and then moves on to a new sale. Initialize loads the catalog through the repository
 * and gives each item an EditableValue seeded from its catalog Value. It also hooks a text filter
 * onto the collection's default view and creates a one-shot timer that CatalogItemQuery restarts
 * on each change. Clicked or id-selected items are appended to SelectedCatalogItems, while
 * SeparatedValue and Discount accumulate into SeparatedValues and Discounts. NavigateToNewSalePage
 * adds all of these up and only navigates when the total is positive, passing the per-item values
 * and both totals.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using log4net;
using System.Linq;
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Catalog
{
    public sealed class CatalogVM : NavigableViewModel
    {
        #region Ropeties
        public ICommand OnChargeClick { get; private set; }
        public ICommand OnTryAgainClick { get; private set; }
        public ICommand OnFilterClick { get; private set; }
        public ICommand OnCatalogItemClick { get; private set; }
        public ICommand OnAddCatalogItemValueClick { get; private set; }
        public ICommand OnAddToSeparatedValuesClick { get; private set; }
        public ICommand OnAddToDiscountsClick { get; private set; }
        public ICommand OnRemoveCatalogItemClick { get; private set; }
        public ICommand OnRemoveAllClick { get; private set; }
        public ICommand OnRemoveSeparatedValuesClick { get; private set; }
        public ICommand OnRemoveDiscountsClick { get; private set; }

        private string _catalogItemQuery = string.Empty;
        private string _viewState = ViewStates.Default;
        #endregion

        #region Constructor
        /// <summary>
        /// The add and remove commands built with RelayCommand&lt;string&gt; receive the item id as
        /// their command parameter; the other commands take no parameter.
        /// </summary>
        public CatalogVM(ICatalogREP catalogREP, INavigationService navigationService)
        {
            _catalogREP = catalogREP;
            _navigationService = navigationService;

            OnChargeClick = new Command(NavigateToNewSalePage);
            // The returned task is dropped; Initialize catches its own exceptions and reports them
            // through ViewState.
            OnTryAgainClick = new Command(() => { Initialize(); });
            OnFilterClick = new Command(FilterCatalogItems);
            OnCatalogItemClick = new Command(SelectCatalogItem);
            OnAddCatalogItemValueClick = new RelayCommand<string>(AddSelectedCatalogItemToList);
            OnAddToSeparatedValuesClick = new Command(AddToSeparatedValues);
            OnAddToDiscountsClick = new Command(AddToDiscounts);
            OnRemoveCatalogItemClick = new RelayCommand<string>(RemoveCatalogItem);
            OnRemoveAllClick = new Command(RemoveAllCatalogItems);
            OnRemoveSeparatedValuesClick = new Command(RemoveSeparatedValues);
            OnRemoveDiscountsClick = new Command(RemoveDiscounts);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Moves ViewState to Busy while loading, then to Initial on success or Error after logging
        /// any exception.
        /// </summary>
        private async Task Initialize()
        {
            ViewState = ViewStates.Busy;

            try
            {
                var catalog = await _catalogREP.GetCatalog();
                List<CatalogItemMOD> catalogItems = catalog.CatalogItems;

                // When the catalog has no item list, CatalogItems keeps whatever collection it
                // already held.
                if (catalogItems != null)
                {
                    CatalogItems = new ObservableCollection<CatalogItemMOD>();
                    foreach (CatalogItemMOD item in catalogItems)
                    {
                        CatalogItemMOD catalogItem = item.Copy();
                        catalogItem.EditableValue = item.Value;
                        CatalogItems.Add(catalogItem);
                    }
                }

                // This must run after CatalogItems is replaced, because the filter is attached to
                // the default view of the collection instance in place at that moment.
                CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(CatalogItems);
                view.Filter = new System.Predicate<object>(CatalogItemsFilter);

                // Created with only a callback, the timer has no due time and stays idle until
                // CatalogItemQuery calls Change. Disposing the old one on reload keeps a single
                // pending refresh.
                timer?.Dispose();
                timer = new System.Threading.Timer((object arg) =>
                {
                    // The timer fires on a thread-pool thread, so the view refresh is sent to the
                    // UI dispatcher.
                    Application.Current.Dispatcher.Invoke((System.Action)delegate ()
                    {
                        FilterCatalogItems();
                    });
                });

                ViewState = ViewStates.Initial;
            }
            catch (System.Exception ex)
            {
                log.Error(ex);

                ViewState = ViewStates.Error;
            }
        }

        public override NavigationPageType PageType
        {
            get { return NavigationPageType.TopLevel; }
        }

        /// <summary>
        /// The header text is the translated NewSale message, not a catalog title.
        /// </summary>
        public static string MainWindowHeader
        {
            get { return TranslationHelper.GetUIString(MessagesEnum.NewSale); }
        }

        /// <summary>
        /// The getter never returns null: before the first load it creates an empty collection. The
        /// setter replaces the instance and notifies bindings.
        /// </summary>
        public ObservableCollection<CatalogItemMOD> CatalogItems
        {
            get
            {
                if (_catalogItems == null)
                {
                    _catalogItems = new ObservableCollection<CatalogItemMOD>();
                }
                return _catalogItems;
            }
            set
            {
                _catalogItems = value;
                this.RaisePropertyChanged("CatalogItems");
            }
        }

        /// <summary>
        /// Created lazily like CatalogItems. It holds the items chosen for the sale, in click
        /// order, and may contain the same id more than once.
        /// </summary>
        public ObservableCollection<CatalogItemMOD> SelectedCatalogItems
        {
            get
            {
                if (_selectedCatalogItems == null)
                {
                    _selectedCatalogItems = new ObservableCollection<CatalogItemMOD>();
                }
                return _selectedCatalogItems;
            }
            set
            {
                _selectedCatalogItems = value;
                this.RaisePropertyChanged("SelectedCatalogItems");
            }
        }


        public CatalogItemMOD SelectedCatalogItem
        {
            get
            {
                return _selectedCatalogItem;
            }
            set
            {
                _selectedCatalogItem = value;
                this.RaisePropertyChanged("SelectedCatalogItem");
            }
        }

        public string CatalogItemQuery
        {
            get
            {
                return _catalogItemQuery;
            }
            set
            {
                if (value != _catalogItemQuery)
                {
                    _catalogItemQuery = value;
                    // Each change to the query restarts a one-shot timer: a 200 ms delay, and a
                    // period of -1 so it does not repeat. While the user keeps typing, the refresh
                    // keeps moving back, so only the last keystroke within 200 ms filters the
                    // list. Before the catalog is loaded there is no timer and nothing to filter.
                    timer?.Change(System.TimeSpan.FromMilliseconds(200), System.TimeSpan.FromMilliseconds(-1));
                }
            }
        }

        public decimal SeparatedValue
        {
            get
            {
                return _SeparatedValue;
            }
            set
            {
                _SeparatedValue = value;
                this.RaisePropertyChanged("SeparatedValue");
            }
        }

        public decimal SeparatedValues
        {
            get
            {
                return _SeparatedValues;
            }
            set
            {
                _SeparatedValues = value;
                this.RaisePropertyChanged("SeparatedValues");
            }
        }

        public decimal Discount
        {
            get
            {
                return _Discount;
            }
            set
            {
                _Discount = value;
                this.RaisePropertyChanged("Discount");
            }
        }

        public decimal Discounts
        {
            get
            {
                return _Discounts;
            }
            set
            {
                _Discounts = value;
                this.RaisePropertyChanged("Discounts");
            }
        }

        /// <summary>
        /// Holds one of the ViewStates strings, and only raises a change notification when the
        /// value actually differs.
        /// </summary>
        public string ViewState
        {
            get
            {
                return _viewState;
            }
            set
            {
                if (value != _viewState)
                {
                    _viewState = value;
                    this.RaisePropertyChanged("ViewState");
                }
            }
        }

        /// <summary>
        /// Every item passes while the query is null or empty; otherwise an item passes when its
        /// Description contains the query anywhere, ignoring case, so "cof" keeps "Coffee".
        /// </summary>
        public bool CatalogItemsFilter(object item)
        {
            if (string.IsNullOrEmpty(CatalogItemQuery))
            {
                return true;
            }
            else
            {
                return ((item as CatalogItemMOD).Description.IndexOf(CatalogItemQuery, System.StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }

        /// <summary>
        /// Re-runs CatalogItemsFilter over the default view; the timer triggers it once typing
        /// pauses, and the filter command can also call it directly.
        /// </summary>
        public void FilterCatalogItems()
        {
            CollectionViewSource.GetDefaultView(CatalogItems).Refresh();
        }

        public void SelectCatalogItem()
        {
            // Items with no catalog price are ignored when clicked, since a click adds them at
            // their listed value; so are items whose edited price was cleared.
            if (SelectedCatalogItem != null && SelectedCatalogItem.Value.HasValue && SelectedCatalogItem.EditableValue.HasValue)
            {
                AddSelectedCatalogItem();
            }
        }

        /// <summary>
        /// Looks the id up in the full catalog, not only in the visible filtered rows. Items whose
        /// edited price is missing or zero are not added, but the match still stays in
        /// SelectedCatalogItem.
        /// </summary>
        public void AddSelectedCatalogItemToList(string id)
        {
            SelectedCatalogItem = CatalogItems.Where((CatalogItemMOD catalogItem) => catalogItem.Id.Equals(id)).FirstOrDefault();

            if (SelectedCatalogItem != null && SelectedCatalogItem.EditableValue != null && SelectedCatalogItem.EditableValue != decimal.Zero)
            {
                AddSelectedCatalogItem();
            }
        }

        /// <summary>
        /// Appends what Copy returns, clears the selection so the next click starts fresh, and
        /// raises a notification for the whole collection property as well as the collection's own.
        /// </summary>
        private void AddSelectedCatalogItem()
        {
            SelectedCatalogItems.Add(SelectedCatalogItem.Copy());
            SelectedCatalogItem = null;

            this.RaisePropertyChanged("SelectedCatalogItems");
        }


        /// <summary>
        /// When duplicate ids exist, only the first matching entry is removed. The id must be
        /// present, because ElementAt(0) throws on an empty match list.
        /// </summary>
        public void RemoveCatalogItem(string id)
        {
            CatalogItemMOD itemToRemove = SelectedCatalogItems.Where((CatalogItemMOD catalogItem) => catalogItem.Id.Equals(id)).ToList().ElementAt(0);

            SelectedCatalogItems.Remove(itemToRemove);

            this.RaisePropertyChanged("SelectedCatalogItems");
        }

        /// <summary>
        /// Removing from the end keeps the remaining indexes stable while the loop runs. Clearing
        /// the list also zeroes the separated values and discounts, which empties the whole sale.
        /// </summary>
        public void RemoveAllCatalogItems()
        {
            for (int i = SelectedCatalogItems.Count - 1; i >= 0; i--)
            {
                SelectedCatalogItems.RemoveAt(i);
            }

            SeparatedValues = decimal.Zero;
            Discounts = decimal.Zero;

            this.RaisePropertyChanged("SelectedCatalogItems");
        }

        /// <summary>
        /// Only positive amounts are taken. For example, entering 5 and then 3 gives
        /// SeparatedValues 8, and the input field goes back to zero after each addition.
        /// </summary>
        public void AddToSeparatedValues()
        {
            if (SeparatedValue > decimal.Zero)
            {
                SeparatedValues += SeparatedValue;
                SeparatedValue = decimal.Zero;
            }
        }

        /// <summary>
        /// A discount is accepted only when it is positive and the sale already holds something,
        /// either a selected item or a nonzero SeparatedValues. With no items and SeparatedValues
        /// 0, the discount is ignored.
        /// </summary>
        public void AddToDiscounts()
        {
            if ((SeparatedValues + SelectedCatalogItems.Count) != decimal.Zero && Discount > decimal.Zero)
            {
                Discounts += Discount;
                Discount = decimal.Zero;
            }
        }

        public void RemoveSeparatedValues()
        {
            SeparatedValues = decimal.Zero;
        }

        public void RemoveDiscounts()
        {
            Discounts = decimal.Zero;
        }

        /// <summary>
        /// The total is the sum of edited item prices plus SeparatedValues minus Discounts. For
        /// items at 10 and 4.5, separated 2 and discounts 3, it is 13.5 and navigation goes ahead.
        /// A total of zero or less stays on this page.
        /// </summary>
        public void NavigateToNewSalePage()
        {
            decimal? ammountForPayment = 0;
            List<CatalogItemValueMOD> catalogItemValues = new List<CatalogItemValueMOD>();

            foreach (CatalogItemMOD item in SelectedCatalogItems)
            {
                ammountForPayment += item.EditableValue;

                CatalogItemValueMOD catalogItemValue = new CatalogItemValueMOD();
                catalogItemValue.CatalogItemId = item.Id;
                // EditableValue is read with .Value, which expects every selected item to carry an
                // edited price. Items added through SelectCatalogItem and
                // AddSelectedCatalogItemToList are checked for this.
                catalogItemValue.Value = item.EditableValue.Value;

                catalogItemValues.Add(catalogItemValue);
            }

            ammountForPayment += (SeparatedValues - Discounts);

            if (ammountForPayment <= decimal.Zero)
            {
                return;
            }

            // The computed total only decides whether to navigate. The sale page gets the per-item
            // values and both totals separately.
            _navigationService.NavigateTo<NewSaleVM>(new NewSaleNavigationDTO
            {
                Discount = this.Discounts,
                OtherValues = this.SeparatedValues,
                CatalogItemValues = catalogItemValues,
                TransactionType = NewSaleNavigationDTO.TransactionTypeEnum.Catalog
            });
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Starts loading without awaiting it, so the page shows the Busy state while data arrives.
        /// </summary>
        public override void OnNavigatedTo(object parameter = null)
        {
            Initialize();
        }

        public override async Task OnNavigatedToAsync(object parameter = null)
        {
            await Initialize();
        }
        #endregion

        #region Fields
        /// <summary>
        /// One logger per declaring type, shared by every instance.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Replaced on each Initialize; stays null until the first load completes, which is why the
        /// query setter guards it.
        /// </summary>
        private System.Threading.Timer timer;
        private readonly ICatalogREP _catalogREP;
        private readonly INavigationService _navigationService;

        private ObservableCollection<CatalogItemMOD> _catalogItems;
        private ObservableCollection<CatalogItemMOD> _selectedCatalogItems;
        private CatalogItemMOD _selectedCatalogItem;

        private decimal _SeparatedValue;
        private decimal _SeparatedValues;
        private decimal _Discount;
        private decimal _Discounts;

        /// <summary>
        /// ViewState compares these strings, and Default is the same as Initial, so a fresh view
        /// model starts in the Initial state.
        /// </summary>
        private static class ViewStates
        {
            public const string Initial = "INITIAL";
            public const string Busy = "BUSY";
            public const string Error = "ERROR";

            public const string Default = ViewStates.Initial;
        }
        #endregion
    }
}
