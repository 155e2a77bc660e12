/*
 * Checks the transaction details screen against the API: a sale with catalog items and splits is
 * added to the store, found through the repository's history search as the history list finds it,
 * and handed to a new DetailsVM. Each test logs in and rebuilds the container with Boot.Start, and
 * the sale is removed afterwards.
 */
using System;
using System.Linq;
using GalaSoft.MvvmLight.Ioc;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.ViewModel.Modules.History;
using TalbeDexApi;
using Xunit;

namespace TalbeDex.Tests.Jobs
{
    [Collection("api")]
    public class DetailsTests
    {
        private readonly ApiFixture _api;
        public DetailsTests(ApiFixture api) { _api = api; api.LogIn(); Boot.Start(); }

        [Fact]
        public void SeparatedValueAndSuppliers()
        {
            // Value 100 less the items' 30 + 50 leaves 20, the SeparatedValue expected below.
            var sale = new Transaction { Number = "jobsa-d1", ClientName = "JobsA details", Date = DateTime.Today, Value = 100m, Installments = 1 };
            sale.CatalogItems.Add(("item-1", 30m));
            sale.CatalogItems.Add(("item-2", 50m));
            // Splits to ACC-1 and ACC-3 are expected back as suppliers S1 and S3, after a first
            // entry with no id.
            sale.Splits.Add(("ACC-1", 30m, false));
            sale.Splits.Add(("ACC-3", 50m, true));
            lock (_api.Store.Lock) _api.Store.Transactions.Add(sale);
            try
            {
                // The row HistoryVM hands on when it is clicked, from the history search.
                var search = new SearchTransactionMOD { Date = DateTimeHelper.CalculateDateTimeInterval(DateRangeEnum.Today), Name = "JobsA details" };
                // Page 0 of 40 rows sorted by date descending; Single fails if the name matched
                // more than one sale.
                var row = SimpleIoc.Default.GetInstance<ITransactionREP>().GetTransactionListAsync(search, 0, 40, "DESC", "date").Result.Response.Single();

                // NavigationService makes a new DetailsVM for each visit, then calls OnNavigatedTo.
                var vm = SimpleIoc.Default.GetInstanceWithoutCaching<DetailsVM>();
                vm.OnNavigatedTo(row);
                Assert.Equal(20m, vm.Details.SeparatedValue);
                // Suppliers are filled by an async call after OnNavigatedTo returns, so the test
                // waits for them.
                Boot.Until(() => vm.Suppliers != null, "suppliers");
                Assert.Equal(new[] { null, "S1", "S3" }, vm.Suppliers.Select(s => s.SupplierId));
                Assert.Null(vm.SelectedSupplier.SupplierId);
            }
            finally
            {
                // Removed so later tests in the api collection don't find this sale.
                lock (_api.Store.Lock) _api.Store.Transactions.Remove(sale);
            }
        }
    }
}
