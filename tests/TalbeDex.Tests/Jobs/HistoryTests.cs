using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.ViewModel.Modules.History;
using TalbeDexApi;
using Xunit;

namespace TalbeDex.Tests.Jobs
{
    /// <summary>
    /// The list pages: each filter and order reaches the stand-in's search, and the grid pages by 40
    /// up to 200 rows. HistoryVM itself doesn't load without WPF (see StartTests).
    /// </summary>
    [Collection("api")]
    public class HistoryTests : IDisposable
    {
        private readonly ApiFixture _api;
        public HistoryTests(ApiFixture api) { _api = api; api.LogIn(); Boot.Start(); }

        public void Dispose()
        {
            lock (_api.Store.Lock)
            {
                _api.Store.RemoteTransactions.RemoveAll(r => r.ClientName.StartsWith("JobsA"));
                _api.Store.Revenues.RemoveAll(r => r.ClientName.StartsWith("JobsA"));
            }
        }

        /// <summary>A filter or order setter starts a search; waits for it.</summary>
        static void Set(Action set, Func<string> state)
        {
            set();
            Boot.Until(() => state() != "BUSY", "search");
        }

        /// <summary>Scrolls until the grid holds 200 rows, then once more.</summary>
        static void PageToLimit(ICommand update, Func<int> count, Func<string> state)
        {
            for (int n = 80; n <= 200; n += 40)
            {
                update.Execute(null);
                Boot.Until(() => state() != "UPDATINGGRID", "page");
                Assert.Equal(n, count());
            }
            update.Execute(null);
            Assert.Equal("GRIDLIMIT", state());
            Assert.Equal(200, count());
        }

        [Fact]
        public void RemoteTransactions()
        {
            lock (_api.Store.Lock)
            {
                for (int i = 0; i < 205; i++)
                    _api.Store.RemoteTransactions.Add(new RemoteTransaction { Id = "jobsa" + i, ClientName = "JobsA remote", Date = DateTime.Today.AddSeconds(i), Value = 1000 - i });
                _api.Store.RemoteTransactions.Add(new RemoteTransaction { Id = "jobsa-old", ClientName = "JobsA remote", Date = DateTime.Today.AddDays(-1), Value = 1 });
                _api.Store.RemoteTransactions.Add(new RemoteTransaction { Id = "jobsa-cancelled", ClientName = "JobsA remote", Date = DateTime.Today, Value = 2, Cancelled = true });
            }
            var vm = SimpleIoc.Default.GetInstance<RemoteTransactionVM>();
            Set(() => vm.ClientName = " jobsa REMOTE ", () => vm.ViewState);
            Assert.Equal(40, vm.TransactionList.Count);
            Assert.Equal("jobsa204", vm.TransactionList[0].Id);

            Set(() => vm.Ordenation = TransactionSearchOrderEnum.VALUEASC, () => vm.ViewState);
            Assert.Equal(796m, vm.TransactionList[0].Value);
            PageToLimit(vm.UpdateGridCommand, () => vm.TransactionList.Count, () => vm.ViewState);
            Assert.Equal(vm.TransactionList.Select(t => t.Value).OrderBy(v => v), vm.TransactionList.Select(t => t.Value));
            Assert.Equal(200, vm.TransactionList.Select(t => t.Id).Distinct().Count());

            // Removing a row cancels it and searches again.
            Set(() => vm.OnRemoveItemClick.Execute(vm.TransactionList[0]), () => vm.ViewState);
            Assert.Equal("jobsa203", vm.TransactionList[0].Id);
        }

        [Fact]
        public void Revenues()
        {
            lock (_api.Store.Lock)
            {
                for (int i = 0; i < 205; i++)
                    _api.Store.Revenues.Add(new Revenue { Id = "jobsa" + i, ClientName = "JobsA rev " + i.ToString("000"), Date = DateTime.Today.AddSeconds(204 - i), Value = i, Category = 1 });
                _api.Store.Revenues.Add(new Revenue { Id = "jobsa-check", ClientName = "JobsA rev 000", Date = DateTime.Today, Value = 1, Category = 2 });
                _api.Store.Revenues.Add(new Revenue { Id = "jobsa-old", ClientName = "JobsA rev 000", Date = DateTime.Today.AddDays(-1), Value = 1, Category = 1 });
            }
            var vm = SimpleIoc.Default.GetInstance<RevenueHistoryVM>();
            Set(() => vm.RevenueCategory = RevenueCategoryEnum.Cash, () => vm.ViewState);
            Set(() => vm.ClientName = "JobsA rev", () => vm.ViewState);
            Set(() => vm.Ordenation = RevenueSearchOrderEnum.NAMEDSC, () => vm.ViewState);
            Assert.Equal("JobsA rev 204", vm.RevenueList[0].ClientName);
            Set(() => vm.Ordenation = RevenueSearchOrderEnum.OLDER, () => vm.ViewState);
            Assert.Equal("jobsa204", vm.RevenueList[0].RevenueId);
            PageToLimit(vm.UpdateGridCommand, () => vm.RevenueList.Count, () => vm.ViewState);
            Assert.Equal(200, vm.RevenueList.Select(r => r.RevenueId).Distinct().Count());
            Assert.DoesNotContain(vm.RevenueList, r => r.RevenueId == "jobsa-check" || r.RevenueId == "jobsa-old");
        }

        [Fact]
        public void RevenueInstallments()
        {
            lock (_api.Store.Lock)
            {
                for (int i = 0; i < 41; i++)
                {
                    var r = new Revenue { Id = "jobsa" + i, ClientName = "JobsA inst", Date = DateTime.Today.AddMonths(-1), Category = 4 };
                    for (int n = 1; n <= 5; n++) r.Installments.Add((i * 5 + n, DateTime.Today.AddSeconds(n), n));
                    _api.Store.Revenues.Add(r);
                }
                var other = new Revenue { Id = "jobsa-cash", ClientName = "JobsA inst", Date = DateTime.Today, Category = 1 };
                other.Installments.Add((0.5m, DateTime.Today, 1));
                _api.Store.Revenues.Add(other);
            }
            var vm = SimpleIoc.Default.GetInstance<RevenueInstallmentsHistoryVM>();
            Set(() => vm.RevenueCategory = RevenueCategoryEnum.HealthInsurance, () => vm.ViewState);
            Set(() => vm.ClientName = "JobsA inst", () => vm.ViewState);
            Set(() => vm.Ordenation = RevenueSearchOrderEnum.VALUEASC, () => vm.ViewState);
            Assert.Equal(1m, vm.InstallmentsList[0].Value);
            PageToLimit(vm.UpdateGridCommand, () => vm.InstallmentsList.Count, () => vm.ViewState);
            Assert.Equal(Enumerable.Range(1, 200).Select(v => (decimal)v), vm.InstallmentsList.Select(i => i.Value));
        }
    }
}
