using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TalbeDex.Integrator;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.Services;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using TalbeDex.UI.Windows.ViewModel.Modules.Catalog;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using TalbeDex.UI.Windows.ViewModel;
using Xunit;

namespace TalbeDex.Tests.Sales
{
    /// <summary>The program's container as ViewModelLocator builds it, logged in at the stand-in, the integrator on the replay.</summary>
    static class Program
    {
        /// <summary>The frame MainVM is; MainVM itself can't be built here (BuildPagesList needs PresentationCore).</summary>
        public class Frame : INavigationFrame { public NavigableViewModel CurrentViewModel { get; set; } }

        public static void Start(ApiFixture api, string replay = "credit")
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", replay + ".log"), "sitef-replay.log", true);
            // ViewModelLocator's constructor needs PresentationCore; its registrations for the sale paths, as it makes them.
            ViewModelLocator.Cleanup();
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            var ioc = SimpleIoc.Default;
            ioc.Register<INavigationService, NavigationService>();
            ioc.Register<INavigationFrame, Frame>();
            ioc.Register<NewSaleVM>();
            ioc.Register<ReprintDialogsVM>();
            ioc.Register<CatalogVM>();
            ioc.Register<ICatalogREP, CatalogREP>();
            ioc.Register<IReceiptREP, ReceiptREP>();
            ioc.Register<IUserREP, UserREP>();
            ioc.Register<ITerminalREP, TerminalREP>();
            ioc.Register<IRevenueREP, RevenueREP>();
            Internal<IEcommerceREP>("Domain.Repository.EcommerceREP");
            ioc.Register<ITransactionREP, TransactionREP>();
            Internal<ISplitPaymentDataREP>("Domain.Repository.SplitPaymentDataREP");
            ioc.Register<IPixServiceREP, PixServiceREP>();
            ioc.Register<IRemoteTransactionREP, RemoteTransactionREP>();
            ioc.Register<IAmazonCognitoREP, AmazonCognitoREP>();
            ioc.Register<IPropertiesHelper, PropertiesHelper>();
            ioc.Register<IOfflineBuffer, OffLineBuffer>();
            ioc.Register<IRemoteTransactionBuffer, RemoteTransactionBuffer>();
            Internal<IRealTimeInfoService>("Services.RealTimeInfoService");
            ioc.Register<IAppRestartService, AppRestartService>();
            ioc.Register<IRemoteTransactionService, RemoteTransactionService>();
            ioc.Register<IPixTransactionStatusService, PixTransactionStatusService>();
            ioc.Register<NotificationsHelper>();
            ioc.Register<IIntegrator>(() => IntegratorManager.Instance.GetIntegrator(Get<IPropertiesHelper>().Integrator));
            api.LogIn();
            // As the sale page's SetupInitData stores it.
            Get<IPropertiesHelper>().Integrator = (TalbeDex.Integrator.Core.Enums.IntegratorEnum)Run(Get<IUserREP>().GetSetupDataAsync(false)).Response.Integrator;
        }

        // An internal class registered as SimpleIoc would register it: built once, its constructor's parameters resolved.
        static void Internal<T>(string name) where T : class
        {
            var ctor = typeof(NewSaleVM).Assembly.GetType("TalbeDex.UI.Windows." + name).GetConstructors()[0];
            SimpleIoc.Default.Register<T>(() => (T)ctor.Invoke(ctor.GetParameters().Select(p => ServiceLocator.Current.GetInstance(p.ParameterType)).ToArray()));
        }

        /// <summary>Where NavigationService would go; its page table names pages whose types need PresentationCore, so it can't load here.</summary>
        public class Navigator : INavigationService
        {
            public Type Page;
            public object Parameter;
            public INavigationFrame Frame => Get<INavigationFrame>();
            public void GoBack() { }
            public NavigableViewModel NavigateTo<T>(object parameter = null) where T : NavigableViewModel { Page = typeof(T); Parameter = parameter; return null; }
            public Task<NavigableViewModel> NavigateToAsync<T>(object parameter = null) where T : NavigableViewModel => Task.FromResult(NavigateTo<T>(parameter));
        }

        public static Navigator Navigation()
        {
            var navigator = new Navigator();
            SimpleIoc.Default.Unregister<INavigationService>();
            SimpleIoc.Default.Register<INavigationService>(() => navigator);
            return navigator;
        }

        public static T Get<T>() => ServiceLocator.Current.GetInstance<T>();

        public static T Run<T>(Task<T> task) { Assert.True(task.Wait(20000), "hung"); return task.Result; }
        public static void Run(Task task) { Assert.True(task.Wait(20000), "hung"); task.GetAwaiter().GetResult(); }
    }
}
