/*
 * Builds the app's dependency container. The constructor points the common service locator at the
 * SimpleIoc default container. It then registers navigation, view models, repositories, helpers
 * and services, plus a factory for IIntegrator, and it also gives Splat a log manager that
 * forwards to log4net. The static properties resolve through the service locator, so the
 * constructor must have run before any of them is read. SimpleIoc builds each registered type on
 * first request and returns that same default instance afterwards. Cleanup resets the container,
 * and nothing resolves until registrations are made again.
 */
using TalbeDex.Integrator;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Printer;
using TalbeDex.UI.Windows.Logger;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.Services;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using TalbeDex.UI.Windows.ViewModel.Modules.Cancellation;
using TalbeDex.UI.Windows.ViewModel.Modules.Catalog;
using TalbeDex.UI.Windows.ViewModel.Modules.History;
using TalbeDex.UI.Windows.ViewModel.Modules.Main;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale.Recurrence;
using GalaSoft.MvvmLight.Ioc;
using log4net;
using CommonServiceLocator;
using Splat;

namespace TalbeDex.UI.Windows.ViewModel
{
    public class ViewModelLocator
    {
        #region ViewModels

        /// <summary>
        /// Gets the Main view model.
        /// </summary>
        public static INavigationFrame Main
        {
            get
            {
                // This resolves the MainVM registered for INavigationFrame.
                return ServiceLocator.Current.GetInstance<INavigationFrame>();
            }
        }

        /// <summary>
        /// Gets the Login view model.
        /// </summary>
        public static LoginVM Login
        {
            get
            {
                return ServiceLocator.Current.GetInstance<LoginVM>();
            }
        }

        /// <summary>
        /// Gets the About view model.
        /// </summary>
        public static AboutVM About
        {
            get
            {
                return ServiceLocator.Current.GetInstance<AboutVM>();
            }
        }

        #endregion

        #region Constructors
        public ViewModelLocator()
        {
            // This must come before any GetInstance call, because the static properties and the
            // IIntegrator factory go through ServiceLocator.Current.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            //Navigation
            SimpleIoc.Default.Register<INavigationService, NavigationService>();
            SimpleIoc.Default.Register<INavigationFrame, MainVM>();

            //Main
            SimpleIoc.Default.Register<AboutVM>();
            SimpleIoc.Default.Register<LoginVM>();
            SimpleIoc.Default.Register<HomeVM>();

            //History
            SimpleIoc.Default.Register<HistoryVM>();
            SimpleIoc.Default.Register<RemoteTransactionVM>();
            SimpleIoc.Default.Register<NewSaleVM>();
            SimpleIoc.Default.Register<RevenueHistoryVM>();
            SimpleIoc.Default.Register<RevenueInstallmentsHistoryVM>();

            //Catalog
            SimpleIoc.Default.Register<CatalogVM>();

            //Details
            SimpleIoc.Default.Register<DetailsVM>();

            //Sale
            SimpleIoc.Default.Register<ApprovedSaleVM>();
            // Its constructor needs the navigation service, print helper, properties helper, Pix
            // service repository and user repository. SimpleIoc fills these in when the view model
            // is first resolved, so it is enough that they are registered below before that
            // happens.
            SimpleIoc.Default.Register<ApprovedPixSaleVM>();
            SimpleIoc.Default.Register<DisapprovedSaleVM>();
            SimpleIoc.Default.Register<CancelDialogsVM>();
            SimpleIoc.Default.Register<EcommerceDialogVM>();
            SimpleIoc.Default.Register<RecurrenceDialogsVM>();
            SimpleIoc.Default.Register<ReprintDialogsVM>();
            SimpleIoc.Default.Register<VoucherDialogsVM>();
            SimpleIoc.Default.Register<SaleDialogsVM>();

            //Repositories
            SimpleIoc.Default.Register<IUserREP, UserREP>();
            SimpleIoc.Default.Register<IReceiptREP, ReceiptREP>();
            SimpleIoc.Default.Register<IRevenueREP, RevenueREP>();
            SimpleIoc.Default.Register<ISupplierREP, SupplierREP>();
            SimpleIoc.Default.Register<ICatalogREP, CatalogREP>();
            SimpleIoc.Default.Register<ICategoryREP, CategoryREP>();
            SimpleIoc.Default.Register<IEcommerceREP, EcommerceREP>();
            SimpleIoc.Default.Register<ITerminalREP, TerminalREP>();
            SimpleIoc.Default.Register<ITransactionREP, TransactionREP>();
            SimpleIoc.Default.Register<ISplitPaymentDataREP, SplitPaymentDataREP>();
            SimpleIoc.Default.Register<IPixServiceREP, PixServiceREP>();
            SimpleIoc.Default.Register<IRemoteTransactionREP, RemoteTransactionREP>();
            SimpleIoc.Default.Register<IRevenueInstallmentsREP, RevenueInstallmentsREP>();
            SimpleIoc.Default.Register<IAmazonCognitoREP, AmazonCognitoREP>();

            //Helpers
            SimpleIoc.Default.Register<IPrintHelper, PrintHelper>();
            SimpleIoc.Default.Register<IPropertiesHelper, PropertiesHelper>();
            SimpleIoc.Default.Register<IOfflineBuffer, OffLineBuffer>();
            SimpleIoc.Default.Register<IRemoteTransactionBuffer, RemoteTransactionBuffer>();

            //Services
            SimpleIoc.Default.Register<IRealTimeInfoService, RealTimeInfoService>();
            // The true argument creates this instance at registration. Anything its constructor
            // needs must already be registered above this line.
            SimpleIoc.Default.Register<IAppRestartService, AppRestartService>(true);
            SimpleIoc.Default.Register<IRemoteTransactionService, RemoteTransactionService>();
            SimpleIoc.Default.Register<IPixTransactionStatusService, PixTransactionStatusService>();
            SimpleIoc.Default.Register<NotificationsHelper>();

            // The factory runs on the first request for IIntegrator. It reads the configured
            // integrator name and asks IntegratorManager for the matching integrator, and
            // SimpleIoc then keeps that result for later requests.
            SimpleIoc.Default.Register<IIntegrator>(() =>
            {
                var propertiesHelper = ServiceLocator.Current.GetInstance<IPropertiesHelper>();
                return IntegratorManager.Instance.GetIntegrator(propertiesHelper.Integrator);
            });

            // Splat's loggers are backed by log4net, with each logger named after the requesting
            // type's full name.
            Locator.CurrentMutable.RegisterConstant(new FuncLogManager(type => new Log4NetSplatAdapter(LogManager.GetLogger(type.ToString()))), typeof(ILogManager));
        }
        #endregion

        public static void Cleanup()
        {
            // This clears every registration and cached instance. The locator provider still
            // points at SimpleIoc.Default, so later lookups fail until registrations are made
            // again.
            SimpleIoc.Default.Reset();
        }
    }
}
