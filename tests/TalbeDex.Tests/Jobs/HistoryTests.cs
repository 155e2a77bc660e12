/*
 * Drives the three history list view models against rows seeded into the shared API store,
 * checking that each filter and ordering changes what the search returns and that scrolling adds
 * 40 rows at a time until the grid stops at 200. Each test seeds rows under the store lock,
 * resolves or builds a view model, and then steps through it with Set and PageToLimit, which wait
 * on its ViewState string between steps. Dispose takes the seeded rows out again, so tests sharing
 * the "api" collection don't see each other's data. The Held repositories wrap the real ones and
 * release each search answer only when the test says so. Overlaps uses them to return answers out
 * of order and checks that only the newest request's rows stay in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Repository.Response;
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
        /// <summary>
        /// The shared fixture; its Store lists are what the repositories' searches read, and tests
        /// add and remove rows there directly.
        /// </summary>
        private readonly ApiFixture _api;
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts logged in and with the
        /// container set up before it resolves anything.
        /// </summary>
        public HistoryTests(ApiFixture api) { _api = api; api.LogIn(); Boot.Start(); }

        public void Dispose()
        {
            // Taken the same way as in each seeding block, so removing rows and adding them never
            // interleave on the shared lists.
            lock (_api.Store.Lock)
            {
                // Every client name seeded in this file starts with "JobsA", including the "lap"
                // rows, so this clears all of them; the ids start with "jobsa" in lower case and
                // would not match.
                _api.Store.RemoteTransactions.RemoveAll(r => r.ClientName.StartsWith("JobsA"));
                _api.Store.Revenues.RemoveAll(r => r.ClientName.StartsWith("JobsA"));
            }
        }

        /// <summary>A filter or order setter starts a search; waits for it.</summary>
        static void Set(Action set, Func<string> state)
        {
            set();
            // Any state other than "BUSY" ends the wait, so a search that ends in NORMAL or
            // GRIDLIMIT returns here the same way.
            Boot.Until(() => state() != "BUSY", "search");
        }

        /// <summary>Scrolls until the grid holds 200 rows, then once more.</summary>
        static void PageToLimit(ICommand update, Func<int> count, Func<string> state)
        {
            // The first search already loaded 40 rows, so the scrolls are expected to reach 80,
            // 120, 160 and then 200, which is four calls.
            for (int n = 80; n <= 200; n += 40)
            {
                update.Execute(null);
                // A page load shows "UPDATINGGRID" instead of "BUSY", so it needs its own wait.
                Boot.Until(() => state() != "UPDATINGGRID", "page");
                Assert.Equal(n, count());
            }
            // A fifth scroll with 200 rows loaded is expected to set GRIDLIMIT straight away,
            // without a wait, and leave the count at 200.
            update.Execute(null);
            Assert.Equal("GRIDLIMIT", state());
            Assert.Equal(200, count());
        }

        [Fact]
        public void RemoteTransactions()
        {
            lock (_api.Store.Lock)
            {
                // Dates grow by one second and values fall by one, so jobsa204 is the newest row
                // and also has the lowest value, 796.
                for (int i = 0; i < 205; i++)
                    _api.Store.RemoteTransactions.Add(new RemoteTransaction { Id = "jobsa" + i, ClientName = "JobsA remote", Date = DateTime.Today.AddSeconds(i), Value = 1000 - i });
                // This row from yesterday and the cancelled row below have values 1 and 2. The
                // VALUEASC check below only holds if the search leaves both out, since either one
                // would otherwise sort ahead of 796.
                _api.Store.RemoteTransactions.Add(new RemoteTransaction { Id = "jobsa-old", ClientName = "JobsA remote", Date = DateTime.Today.AddDays(-1), Value = 1 });
                _api.Store.RemoteTransactions.Add(new RemoteTransaction { Id = "jobsa-cancelled", ClientName = "JobsA remote", Date = DateTime.Today, Value = 2, Cancelled = true });
            }
            var vm = SimpleIoc.Default.GetInstance<RemoteTransactionVM>();
            // The padded, mixed-case text is still expected to find the "JobsA remote" rows.
            Set(() => vm.ClientName = " jobsa REMOTE ", () => vm.ViewState);
            // One page of 40, newest first, which is why jobsa204 leads.
            Assert.Equal(40, vm.TransactionList.Count);
            Assert.Equal("jobsa204", vm.TransactionList[0].Id);

            Set(() => vm.Ordenation = TransactionSearchOrderEnum.VALUEASC, () => vm.ViewState);
            Assert.Equal(796m, vm.TransactionList[0].Value);
            PageToLimit(vm.UpdateGridCommand, () => vm.TransactionList.Count, () => vm.ViewState);
            // Paging must keep the ascending order across page boundaries, not only within each
            // page of 40.
            Assert.Equal(vm.TransactionList.Select(t => t.Value).OrderBy(v => v), vm.TransactionList.Select(t => t.Value));
            // 200 distinct ids out of 200 rows means no page overlapped the one before it.
            Assert.Equal(200, vm.TransactionList.Select(t => t.Id).Distinct().Count());

            // Removing a row cancels it and searches again.
            Set(() => vm.OnRemoveItemClick.Execute(vm.TransactionList[0]), () => vm.ViewState);
            // Once jobsa204 (796) is cancelled, the lowest remaining value is 797, which belongs
            // to jobsa203.
            Assert.Equal("jobsa203", vm.TransactionList[0].Id);
        }

        [Fact]
        public void Revenues()
        {
            lock (_api.Store.Lock)
            {
                // Names are zero-padded to three digits, so ordering by name matches numeric order
                // ("rev 204" sorts last). Dates run backwards, so jobsa204, at Today plus 0
                // seconds, is the oldest row.
                for (int i = 0; i < 205; i++)
                    _api.Store.Revenues.Add(new Revenue { Id = "jobsa" + i, ClientName = "JobsA rev " + i.ToString("000"), Date = DateTime.Today.AddSeconds(204 - i), Value = i, Category = 1 });
                _api.Store.Revenues.Add(new Revenue { Id = "jobsa-check", ClientName = "JobsA rev 000", Date = DateTime.Today, Value = 1, Category = 2 });
                _api.Store.Revenues.Add(new Revenue { Id = "jobsa-old", ClientName = "JobsA rev 000", Date = DateTime.Today.AddDays(-1), Value = 1, Category = 1 });
            }
            var vm = SimpleIoc.Default.GetInstance<RevenueHistoryVM>();
            // Each setter starts its own search, so the category is set and waited on before the
            // name and then the order.
            Set(() => vm.RevenueCategory = RevenueCategoryEnum.Cash, () => vm.ViewState);
            Set(() => vm.ClientName = "JobsA rev", () => vm.ViewState);
            Set(() => vm.Ordenation = RevenueSearchOrderEnum.NAMEDSC, () => vm.ViewState);
            // NAMEDSC puts the highest padded suffix first.
            Assert.Equal("JobsA rev 204", vm.RevenueList[0].ClientName);
            Set(() => vm.Ordenation = RevenueSearchOrderEnum.OLDER, () => vm.ViewState);
            // OLDER puts the earliest date first, which is jobsa204.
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
                    // Each of the 41 revenues is dated a month back, but its installments are
                    // dated today.
                    var r = new Revenue { Id = "jobsa" + i, ClientName = "JobsA inst", Date = DateTime.Today.AddMonths(-1), Category = 4 };
                    // The tuple holds value, date and number. The value i*5+n runs from 1 to 205
                    // without gaps: for example i=0 gives 1 to 5 and i=40 gives 201 to 205.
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
            // After paging, the values are exactly 1 to 200 in order, so the five installments of
            // each revenue land in the right places across pages.
            Assert.Equal(Enumerable.Range(1, 200).Select(v => (decimal)v), vm.InstallmentsList.Select(i => i.Value));
        }

        /// <summary>
        /// The real repository's answers held back: each reaches the view model when the test hands it
        /// over, in the order the test chooses, and the view model goes on at once on this thread.
        /// </summary>
        class Held
        {
            /// <summary>
            /// One entry per held call, in the order the calls were made: the real repository's
            /// task, and an action that completes the task the view model is waiting on.
            /// </summary>
            readonly List<(Task Answer, Action HandOver)> _calls = new List<(Task, Action)>();
            public int Count => _calls.Count;

            /// <summary>
            /// The real request starts at once. The view model gets a different task, which stays
            /// pending until HandOver releases it.
            /// </summary>
            public Task<T> Hold<T>(Task<T> answer)
            {
                var held = new TaskCompletionSource<T>();
                // Result is read only when the call is handed over, after HandOver has seen the
                // answer complete, so reading it doesn't wait on the request; a faulted answer
                // would throw here instead.
                _calls.Add((answer, () => held.SetResult(answer.Result)));
                return held.Task;
            }

            /// <summary>
            /// The indexes are call positions: 0 is the first held search, and each later search or
            /// page load takes the next index.
            /// </summary>
            public void HandOver(params int[] calls)
            {
                foreach (int i in calls)
                {
                    // Waiting for the real answer first means the order the view model sees is the
                    // order given here, not the order the server answered in.
                    Boot.Until(() => _calls[i].Answer.IsCompleted, "answer");
                    _calls[i].HandOver();
                }
            }
        }

        /// <summary>
        /// Only the list search is held; fetching one transaction and cancelling go straight to the
        /// real repository.
        /// </summary>
        class HeldRemoteREP : Held, IRemoteTransactionREP
        {
            /// <summary>
            /// Resolved when the wrapper is built, so Boot.Start must already have registered the
            /// real repository; the test class's constructor sees to that.
            /// </summary>
            readonly IRemoteTransactionREP _rep = SimpleIoc.Default.GetInstance<IRemoteTransactionREP>();
            public Task<RequestResponse<List<RemoteTransactionMOD>>> GetTransactionListAsync(SearchRemoteTransactionMOD search, int start, int limit, string direction, string sort) => Hold(_rep.GetTransactionListAsync(search, start, limit, direction, sort));
            public Task<RemoteTransactionMOD> GetTransactionAsync(string id) => _rep.GetTransactionAsync(id);
            public Task<RequestResponse<bool>> CancelTransactionAsync(string id) => _rep.CancelTransactionAsync(id);
        }

        class HeldRevenueREP : Held, IRevenueREP
        {
            readonly IRevenueREP _rep = SimpleIoc.Default.GetInstance<IRevenueREP>();
            public Task<RequestResponse<RevenueDto>> AddRevenue(RevenueMOD revenue) => _rep.AddRevenue(revenue);
            public Task<RequestResponse<RevenueDto>> AddRevenueForTransaction(string number) => _rep.AddRevenueForTransaction(number);
            /// <summary>
            /// Only Find is held; adding a revenue passes straight through.
            /// </summary>
            public Task<RequestResponse<List<RevenueDto>>> Find(SearchRevenueMOD search, int start, int limit, string direction, string sort) => Hold(_rep.Find(search, start, limit, direction, sort));
        }

        class HeldInstallmentsREP : Held, IRevenueInstallmentsREP
        {
            readonly IRevenueInstallmentsREP _rep = SimpleIoc.Default.GetInstance<IRevenueInstallmentsREP>();
            public Task<RequestResponse<List<RevenueInstallmentDto>>> Find(SearchRevenueInstallmentMOD search, int start, int limit, string direction, string sort) => Hold(_rep.Find(search, start, limit, direction, sort));
        }

        /// <summary>
        /// Loads that overlap: a second scroll while a page loads, a filter change while a page loads,
        /// and a filter change while a search runs; the older answer comes back last. 100 rows are
        /// named "JobsA lap x" and 3 "JobsA lap y".
        /// </summary>
        static void Overlaps(Held rep, Action<string> setName, ICommand update, Func<List<(string Key, string Name)>> rows, Func<string> state)
        {
            // Setting the name makes call 0, the first search; the list fills only once it is
            // handed over.
            setName("JobsA lap x");
            rep.HandOver(0);
            Assert.Equal(40, rows().Count);

            // Two scrolls while neither has been answered yet.
            update.Execute(null);
            update.Execute(null);
            // Releases every call made since the first search, in order. Exactly 80 rows, all
            // distinct, means the second scroll added neither a second page nor a duplicate of the
            // first.
            rep.HandOver(Enumerable.Range(1, rep.Count - 1).ToArray());
            Assert.Equal(80, rows().Select(r => r.Key).Distinct().Count());
            Assert.Equal(80, rows().Count);

            // n is the index the next call will take: the scroll below makes call n and the filter
            // change makes call n + 1.
            int n = rep.Count;
            update.Execute(null);
            setName("JobsA lap y");
            // The new search is answered first and the older page load last. The list still holds
            // only the three "lap y" rows, so the late page is dropped instead of appended.
            rep.HandOver(n + 1, n);
            Assert.Equal(new[] { "JobsA lap y", "JobsA lap y", "JobsA lap y" }, rows().Select(r => r.Name));

            n = rep.Count;
            // Two searches in a row, calls n and n + 1; the "lap x" answer is handed over last and
            // must not replace the "lap y" result.
            setName("JobsA lap x");
            setName("JobsA lap y");
            rep.HandOver(n + 1, n);
            Assert.Equal(new[] { "JobsA lap y", "JobsA lap y", "JobsA lap y" }, rows().Select(r => r.Name));
            // The dropped answers leave no busy state behind.
            Assert.Equal("NORMAL", state());
        }

        [Fact]
        public void OverlappingLoads()
        {
            // 100 "lap x" rows and 3 "lap y" rows, each added to both the remote transactions and
            // the revenues. Each revenue has a single installment whose value is i, so every
            // installment value is unique.
            lock (_api.Store.Lock)
                for (int i = 0; i < 103; i++)
                {
                    string name = i < 100 ? "JobsA lap x" : "JobsA lap y";
                    _api.Store.RemoteTransactions.Add(new RemoteTransaction { Id = "jobsa" + i, ClientName = name, Date = DateTime.Today.AddSeconds(i), Value = i });
                    var revenue = new Revenue { Id = "jobsa" + i, ClientName = name, Date = DateTime.Today.AddSeconds(i), Value = i, Category = 1 };
                    revenue.Installments.Add((i, DateTime.Today.AddSeconds(i), 1));
                    _api.Store.Revenues.Add(revenue);
                }

            var remoteREP = new HeldRemoteREP();
            // Built by hand instead of from the container so that its searches go through the
            // holding wrapper.
            var remote = new RemoteTransactionVM(remoteREP, null);
            Overlaps(remoteREP, name => remote.ClientName = name, remote.UpdateGridCommand, () => remote.TransactionList.Select(t => (t.Id, t.ClientName)).ToList(), () => remote.ViewState);

            var revenueREP = new HeldRevenueREP();
            var revenues = new RevenueHistoryVM(revenueREP);
            Overlaps(revenueREP, name => revenues.ClientName = name, revenues.UpdateGridCommand, () => revenues.RevenueList.Select(r => (r.RevenueId, r.ClientName)).ToList(), () => revenues.ViewState);

            var installmentsREP = new HeldInstallmentsREP();
            var installments = new RevenueInstallmentsHistoryVM(installmentsREP);
            // Installments have no id here, so the unique value is used as the row key.
            Overlaps(installmentsREP, name => installments.ClientName = name, installments.UpdateGridCommand, () => installments.InstallmentsList.Select(i => (i.Value.ToString(), i.ClientName)).ToList(), () => installments.ViewState);
        }
    }
}
