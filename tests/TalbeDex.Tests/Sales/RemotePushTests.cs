using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Messages;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.Services;
using TalbeDex.UI.Windows.Threading;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>A remote sale pushed through the queue, buffered and resolved.</summary>
    [Collection("api")]
    public class RemotePushTests
    {
        readonly ApiFixture _api;
        public RemotePushTests(ApiFixture api) { _api = api; }

        static void Until(Func<bool> done) { for (int i = 0; i < 200 && !done(); i++) Thread.Sleep(50); Assert.True(done(), "not reached"); }

        [Fact]
        public void QueuedSaleReceivedBufferedAndResolved()
        {
            Start(_api);
            Messenger.Reset();
            lock (_api.Store.Lock) _api.Store.Queues.Clear();
            var properties = Get<IPropertiesHelper>();
            properties.RemoteTransactions = null;
            properties.TerminalId = _api.Store.TerminalId;
            var navigation = Navigation();
            var service = Get<IRemoteTransactionService>();
            // MainWindow starts it on a 10 s timer; each tick is run here by hand.
            var notifications = Get<NotificationsHelper>();
            void Tick() => Run((Task)typeof(NotificationsHelper).GetMethod("ReceivePendingMessages", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(notifications, null));
            int opened = 0, trayMessages = 0;
            Messenger.Default.Register<NotificationMessage<NotificationMessageEnum>>(this, m => opened += m.Content == NotificationMessageEnum.OPEN_APPLICATION_WINDOW ? 1 : 0);
            Messenger.Default.Register<TaskBarMessage>(this, m => trayMessages++);
            var admin = new HttpClient();
            void Push(string query) => Run(admin.PostAsync(HttpHelper.BuildCustomUri("admin/remoteTransaction").Uri + "?" + query, null));

            // Its retry timer is a DispatcherTimer, which needs WindowsBase: one is put in place unstarted, so the service
            // takes it as running, and its sweeps are run here by hand.
            typeof(RemoteTransactionService).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, RuntimeHelpers.GetUninitializedObject(typeof(SmartDispatcherTimer)));

            // Same terminal: fetched, the window opened and the sale page asked for with it.
            Push("value=120.50&installmentsNumber=2&clientName=Rita");
            Tick();
            Until(() => navigation.Page != null);
            var sale = Assert.IsType<NewSaleNavigationDTO>(navigation.Parameter);
            Assert.Equal(new object[] { typeof(NewSaleVM), NewSaleNavigationDTO.TransactionTypeEnum.RemoteTransaction, 120.50m, "Rita", 1 },
                new object[] { navigation.Page, sale.TransactionType, sale.RemoteTransaction.Value, sale.RemoteTransaction.ClientName, opened });
            Until(() => properties.RemoteTransactions.Count == 0);

            // Other terminal, after the queue credentials expired: new credentials, then the switch to the sender's account
            // (LastLogin, then MainVM.LogOut; MainVM can't be built here: BuildPagesList needs PresentationCore).
            lock (_api.Store.Lock) foreach (var key in _api.Store.AwsSessions.Keys.ToList()) _api.Store.AwsSessions[key] = DateTime.Now;
            Push("value=80&installmentsNumber=1&senderTerminalId=XX999999&senderEmail=outra@talbedex.local");
            Tick();
            Assert.Equal("outra@talbedex.local", properties.LastLogin);

            // That failure is retried after 10 s, 20 s, ..., and dropped at the fifth.
            var entry = properties.RemoteTransactions.Single();
            Assert.Equal(1, entry.Attempts);
            Assert.InRange((entry.NextAttemptAt.Value - DateTime.UtcNow).TotalSeconds, 8, 10);
            Exception Sweep(int attempts)
            {
                entry.Attempts = attempts;
                entry.NextAttemptAt = DateTime.UtcNow;
                Get<IRemoteTransactionBuffer>().SaveOrUpdate(entry);
                return Record.Exception(() => service.ResolvePendingRemoteTransactions().GetAwaiter().GetResult());
            }
            Assert.Null(Sweep(1));
            Assert.InRange((properties.RemoteTransactions.Single().NextAttemptAt.Value - DateTime.UtcNow).TotalSeconds, 18, 20);
            // The fifth failure drops it; with the buffer empty the sweep then stops its timer, none here.
            typeof(RemoteTransactionService).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, null);
            Assert.Null(Sweep(4));
            Assert.Equal(new object[] { 0, 1 }, new object[] { properties.RemoteTransactions.Count, trayMessages });
            properties.RemoteTransactions = null;
        }

        class UnwritableBuffer : IRemoteTransactionBuffer
        {
            public int Saves;
            public void SaveOrUpdate(RemoteTransactionDataDTO transaction) { Saves++; throw new IOException("disk full"); }
            public void Delete(string transactionId) { }
            public List<RemoteTransactionDataDTO> GetList() => new List<RemoteTransactionDataDTO>();
        }

        [Fact]
        public void QueuedSaleStaysQueuedWhenTheBufferCannotSaveIt()
        {
            Start(_api);
            lock (_api.Store.Lock) _api.Store.Queues.Clear();
            Get<IPropertiesHelper>().TerminalId = _api.Store.TerminalId;
            var buffer = new UnwritableBuffer();
            var notifications = new NotificationsHelper(Get<IAmazonCognitoREP>(), buffer, Get<IPropertiesHelper>(), Get<IAppRestartService>());
            Run(new HttpClient().PostAsync(HttpHelper.BuildCustomUri("admin/remoteTransaction").Uri + "?value=60&installmentsNumber=1&clientName=Rui", null));

            Run((Task)typeof(NotificationsHelper).GetMethod("ReceivePendingMessages", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(notifications, null));
            Assert.Equal(1, buffer.Saves);
            lock (_api.Store.Lock)
            {
                Assert.Single(_api.Store.Queues.Values.SelectMany(queue => queue));
                _api.Store.Queues.Clear();
            }
        }
    }
}
