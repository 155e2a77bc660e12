/*
 * Drives the catalog and revenue forms against the fixture's data. The catalog tests fill
 * CatalogVM as its Initialize would, add items at list and edited prices plus other values and
 * discounts, and read what NavigateToNewSalePage hands the navigation helper. That payload is then
 * fed to NewSaleVM's private Initialize by reflection and on to a sale's split request. The
 * revenue tests switch CurrentCulture and check RevenueMOD's installment amounts, dates and
 * Validate, restoring the culture in finally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GalaSoft.MvvmLight.Ioc;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.ViewModel.Modules.Catalog;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>The catalog sale's amounts and their split, the revenue form.</summary>
    [Collection("api")]
    public class CatalogRevenueTests
    {
        readonly ApiFixture _api;
        public CatalogRevenueTests(ApiFixture api) { _api = api; }

        [Fact]
        public void CatalogItemsAndAmountsSentOnToTheSale()
        {
            Start(_api);
            // The returned object records the last Page and Parameter navigated to, which the
            // assertions read.
            var navigation = Navigation();
            // GetInstanceWithoutCaching builds a fresh view model, so no state carries over from
            // other tests.
            var catalog = SimpleIoc.Default.GetInstanceWithoutCaching<CatalogVM>();
            catalog.CatalogItemQuery = "gel"; // typed before the catalog has loaded
            var items = Run(Get<ICatalogREP>().GetCatalog()).CatalogItems;
            // The items as Initialize leaves them (its filter view needs PresentationFramework).
            foreach (var item in items) { var copy = item.Copy(); copy.EditableValue = item.Value; catalog.CatalogItems.Add(copy); }
            catalog.SelectedCatalogItem = catalog.CatalogItems[0];
            // The first item is added at its list price through a row click.
            catalog.SelectCatalogItem();
            catalog.CatalogItems[1].EditableValue = 7.5m;
            // The second item is added at its edited price of 7.5.
            catalog.AddSelectedCatalogItemToList(catalog.CatalogItems[1].Id);
            catalog.SeparatedValue = 3m;
            catalog.AddToSeparatedValues();
            catalog.Discount = 4m;
            catalog.AddToDiscounts();

            catalog.NavigateToNewSalePage();
            var sale = Assert.IsType<NewSaleNavigationDTO>(navigation.Parameter);
            // The items arrive in the order they were added, each at the price it was added with.
            Assert.Equal(new[] { (items[0].Id, items[0].Value.Value), (items[1].Id, 7.5m) }, sale.CatalogItemValues.Select(i => (i.CatalogItemId, i.Value)));
            Assert.Equal(new object[] { typeof(NewSaleVM), NewSaleNavigationDTO.TransactionTypeEnum.Catalog, 3m, 4m }, new object[] { navigation.Page, sale.TransactionType, sale.OtherValues, sale.Discount });

            // The sale page takes them in as InitializeNavigationParams does (its InitializeAsync then needs PresentationFramework).
            var page = SimpleIoc.Default.GetInstanceWithoutCaching<NewSaleVM>();
            // The overload is picked by its parameter types, a list and two decimals, since
            // Initialize is private.
            typeof(NewSaleVM).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance, new[] { typeof(List<CatalogItemValueMOD>), typeof(decimal), typeof(decimal) })
                .Invoke(page, new object[] { sale.CatalogItemValues, sale.OtherValues, sale.Discount });
            // Value is the items' sum plus other values less the discount; with a first item at
            // 150 that is 150 + 7.5 + 3 - 4 = 156.5.
            Assert.Equal(new object[] { items[0].Value.Value + 7.5m + 3m - 4m, 4m, 2 }, new object[] { page.Value, page.NewTransactionMOD.Discount, page.NewTransactionMOD.CatalogItemValues.Count });

            // InitializeAsync asks for the items' split, which goes out with the sale it opens.
            var split = CardSaleTests.Visa();
            // The split fetched for the page's items is attached to a card sale and opened with
            // it.
            split.SplitPaymentsData = Run(Get<ISplitPaymentDataREP>().GetSplitPaymentData(page.CatalogItemValues));
            string number = CardSaleTests.Open(split).TransactionNumber;
            // The stored sale carries one split per item, with each item's amount, in order.
            Assert.Equal(new[] { items[0].Value.Value, 7.5m }, _api.Store.Transactions.Single(x => x.Number == number).Splits.Select(x => x.Value));

            // Discounts above the total send nothing on.
            navigation.Page = null;
            catalog.Discount = 1000m;
            catalog.AddToDiscounts();
            catalog.NavigateToNewSalePage();
            Assert.Null(navigation.Page);
        }

        [Fact]
        public void CatalogTotalTakesTheEditedPrices()
        {
            Start(_api);
            var navigation = Navigation();
            var catalog = SimpleIoc.Default.GetInstanceWithoutCaching<CatalogVM>();
            foreach (var item in Run(Get<ICatalogREP>().GetCatalog()).CatalogItems) { var copy = item.Copy(); copy.EditableValue = item.Value; catalog.CatalogItems.Add(copy); }
            // A row clicked after its edited price was cleared adds nothing.
            catalog.CatalogItems[0].EditableValue = null;
            catalog.SelectedCatalogItem = catalog.CatalogItems[0];
            catalog.SelectCatalogItem();
            Assert.Empty(catalog.SelectedCatalogItems);

            // 150 edited down to 10, less a discount of 20: nothing to pay, so nothing is sent on.
            catalog.CatalogItems[0].EditableValue = 10m;
            catalog.AddSelectedCatalogItemToList(catalog.CatalogItems[0].Id);
            catalog.Discount = 20m;
            catalog.AddToDiscounts();
            // 10 less 20 leaves nothing to pay, so no navigation happens.
            catalog.NavigateToNewSalePage();
            Assert.Null(navigation.Page);
        }

        [Fact]
        public void RevenueInstallmentsValidatedAndSent()
        {
            Start(_api);
            var culture = CultureInfo.CurrentCulture;
            // The revenue date is written in this culture, while installment dates are compared in
            // invariant format.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR"); // the merchants' machines
            try
            {
                var start = DateTime.Now.AddSeconds(-1);
                var revenue = new RevenueMOD { Value = 100m, Date = start.ToString("dd/MM/yyyy HH:mm:ss"), ClientName = "Paulo Revenue" };
                revenue.InstallmentNumber = 3;
                // 100 split three ways is 33.33 each with 0.01 left over, which goes to the first:
                // 33.34 + 33.33 + 33.33 = 100.
                Assert.Equal(new[] { 33.34m, 33.33m, 33.33m }, revenue.Installments.Select(i => i.Value));
                // Installment m falls m months after the revenue date, for m from 0 to 2.
                Assert.Equal(Enumerable.Range(0, 3).Select(m => start.AddMonths(m).ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)), revenue.Installments.Select(i => i.Date));

                Assert.False(revenue.Validate()); // no revenue configuration chosen
                // Any category-1 configuration from the server's setup satisfies Validate.
                revenue.RevenueConfigMOD = Run(Get<IUserREP>().GetSetupDataAsync(false)).Response.RevenueConfigs.First(c => c.RevenueCategory == 1);
                Assert.True(revenue.Validate());
                // StartRevenue's request (the dialogs after it need PresentationFramework).
                string id = Run(Get<IRevenueREP>().AddRevenue(revenue)).Response.RevenueId;
                var stored = _api.Store.Revenues.Single(r => r.Id == id);
                // The server keeps the client name, the total, and all three installments, the
                // last at 33.33.
                Assert.Equal(new object[] { "Paulo Revenue", 100m, 33.33m, 3 }, new object[] { stored.ClientName, stored.Value, stored.Installments[2].Value, stored.Installments.Count });

                revenue.InstallmentNumber = 1;
                Assert.Equal(100m, revenue.Installments.Single().Value);
                // A date 40 days back makes Validate fail.
                revenue.Date = start.AddDays(-40).ToString("dd/MM/yyyy HH:mm:ss");
                Assert.False(revenue.Validate());
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void RevenueInstallmentsSplitOnAnyCultureAndInput()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // The default date, then a fresh one, split on a machine that writes dates otherwise.
                var revenue = new RevenueMOD { Value = 100m };
                revenue.InstallmentNumber = 3;
                // However the amount is split, the installments add back to 100.
                Assert.Equal(100m, revenue.Installments.Sum(i => i.Value));
                Assert.All(revenue.Installments, i => Assert.NotNull(i.Date));
                revenue.ResetInstallments();
                Assert.Equal(100m, revenue.Installments.Single().Value);
                // An empty configuration is enough for Validate.
                revenue.RevenueConfigMOD = new RevenueConfigMOD();
                Assert.True(revenue.Validate());

                // 0 while the number is retyped, then a cleared date, leave the form standing.
                revenue.InstallmentNumber = 0;
                // Zero installments gives an empty list rather than an error.
                Assert.Empty(revenue.Installments);
                revenue.InstallmentNumber = 6;
                Assert.Equal(100m, revenue.Installments.Sum(i => i.Value));
                // With the date cleared, changing the installment count must not fail, and setting
                // a date afterwards gives a full split.
                revenue.Date = "";
                revenue.InstallmentNumber = 7;
                revenue.Date = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                Assert.Equal(100m, revenue.Installments.Sum(i => i.Value));
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }
    }
}
