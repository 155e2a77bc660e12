/*
 * Expires every session through the fixture's admin endpoint, then checks that three callers who
 * get the resulting 401 ask for a restart to the login screen: a history search, the heartbeat,
 * and the remote sales' queue poll. A search followed by a heartbeat tick on the same restart
 * service records a single request. While a sale is open, marked by BeginTransactionMessage, the
 * request waits until EndTransactionMessage. UseRestartService puts a fresh recording service into
 * the container and returns its list, so each step counts only its own requests. The finally block
 * logs the fixture back in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Messages;
using TalbeDex.UI.Windows.Services;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using TalbeDex.UI.Windows.ViewModel.Modules.History;
using Xunit;

namespace TalbeDex.Tests.Jobs
{
    /// <summary>
    /// A 401 goes to IAppRestartService.RestartToLogin (from HttpHelper.HandleUnauthorizedError and
    /// RealTimeInfoService). The restart action the program passes shows a MessageBox and restarts the
    /// WPF App, so here the service gets a recording action through its other constructor.
    /// </summary>
    [Collection("api")]
    public class SessionExpiryTests
    {
        private readonly ApiFixture _api;
        public SessionExpiryTests(ApiFixture api) { _api = api; api.LogIn(); Boot.Start(); }

        List<string> UseRestartService()
        {
            var restarts = new List<string>();
            var service = new AppRestartService(SimpleIoc.Default.GetInstance<IPropertiesHelper>(), key => { lock (restarts) restarts.Add(key); });
            // Registering an interface that is already registered needs an Unregister first; the
            // factory hands out this one instance.
            SimpleIoc.Default.Unregister<IAppRestartService>();
            SimpleIoc.Default.Register<IAppRestartService>(() => service);
            return restarts;
        }

        // A heartbeat tick (see RealTimeInfoTests), with the service as the container makes it.
        static void Tick()
        {
            // A new service on every call, so it takes whichever restart service is registered at
            // that moment.
            var realTime = SimpleIoc.Default.GetInstanceWithoutCaching<IRealTimeInfoService>();
            ((Task)realTime.GetType().GetMethod("PerformAsync", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(realTime, null)).Wait();
        }

        [Fact]
        public void ExpiredSessionRestartsToLoginOnceAndNotDuringASale()
        {
            try
            {
                new HttpClient().PostAsync(_api.App.Urls.First() + "/admin/expireSessions", null).Result.EnsureSuccessStatusCode();

                var restarts = UseRestartService();
                var list = SimpleIoc.Default.GetInstance<RevenueInstallmentsHistoryVM>();
                list.ClientName = "any";
                // The search's 401 arrives asynchronously, so the test waits for the first restart
                // request.
                Boot.Until(() => { lock (restarts) return restarts.Count > 0; }, "restart");
                Tick();
                // The tick after the search adds no second request, so one restart service asks
                // for a restart once.
                Assert.Equal(new[] { AppRestartService.SessionExpiredMessageKey }, restarts);

                restarts = UseRestartService();
                Messenger.Default.Send(new BeginTransactionMessage());
                Tick();
                // With a sale open, the heartbeat's 401 records nothing yet.
                Assert.Empty(restarts);
                Messenger.Default.Send(new EndTransactionMessage());
                // Ending the sale releases the held request without another tick.
                Assert.Equal(new[] { AppRestartService.SessionExpiredMessageKey }, restarts);

                // The remote sales' queue poll, which first asks for the queue's credentials.
                restarts = UseRestartService();
                // Built by hand from the current registrations so it holds the newly recorded
                // restart service.
                var notifications = new NotificationsHelper(SimpleIoc.Default.GetInstance<IAmazonCognitoREP>(), SimpleIoc.Default.GetInstance<IRemoteTransactionBuffer>(),
                    SimpleIoc.Default.GetInstance<IPropertiesHelper>(), SimpleIoc.Default.GetInstance<IAppRestartService>());
                ((Task)typeof(NotificationsHelper).GetMethod("ReceivePendingMessages", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(notifications, null)).Wait();
                Assert.Equal(new[] { AppRestartService.SessionExpiredMessageKey }, restarts);
            }
            finally
            {
                _api.LogIn();
            }
        }
    }
}
