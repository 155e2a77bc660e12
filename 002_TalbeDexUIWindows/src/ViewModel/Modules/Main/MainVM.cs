/*
 * Drives the main window: it builds the navigation menu from property flags and function codes,
 * and it holds the window, logout, restart and online-site commands. A closing event is always
 * cancelled. The window is then hidden, a close-or-minimize dialog is offered, or the app shuts
 * down, depending on the remote-operations function and the AlwaysMinimize setting. Shutdown and
 * logout first clear _canStopShutdown, which turns off the closing command. Shutdown also awaits
 * Dispose, which stops the real-time service and marks the terminal offline.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using TalbeDex.UI.Windows.View.Modules.Main;
using TalbeDex.UI.Windows.ViewModel.Modules.Catalog;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using System.Diagnostics;
using System.Windows;
using TalbeDex.UI.Windows.ViewModel.Modules.History;
using System.Windows.Input;
using TalbeDex.UI.Windows.Services;
using TalbeDex.UI.Windows.Navigation;
using log4net;
using System.Reflection;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using TalbeDex.UI.Windows.Domain.Model;
using MahApps.Metro.Controls.Dialogs;
using System.Windows.Controls;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Main
{
    public class MainVM : ViewModelBase, INavigationFrame
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IUserREP _userRep;
        private readonly ITerminalREP _terminalREP;
        private readonly IRealTimeInfoService _realTimeInfoService;
        private readonly INavigationService _navigationService;
        private readonly IRemoteTransactionService _remoteTransactionService;
        private readonly IPropertiesHelper _propertiesHelper;
        /// <summary>
        /// Loaded from settings in the constructor and read by ShowClosingDialog. Only Hide writes
        /// it back to settings, through saveAlwaysMinimize.
        /// </summary>
        private bool alwaysMinimize;
        private System.Threading.EventWaitHandle evt;
        private NavigableViewModel _currentViewModel;
        public bool AlwaysMinimize
        {
            get
            {
                return alwaysMinimize;
            }
            set
            {
                alwaysMinimize = value;
                RaisePropertyChanged("AlwaysMinimize");

            }
        }
        /// <summary>
        /// OnShow treats a null value as no page shown yet and picks a landing page.
        /// </summary>
        public NavigableViewModel CurrentViewModel
        {
            get { return _currentViewModel; }
            set
            {
                if (_currentViewModel == value)
                    return;
                _currentViewModel = value;
                RaisePropertyChanged("CurrentViewModel");
            }
        }

        public List<NavigatePage> PagesList { get; set; }

        public string UserName => _propertiesHelper.UserName;
        public string UserEmail => _propertiesHelper.LastLogin;
        public string MerchantName => _propertiesHelper.MerchantName;
        public bool CanStopShutdown => _canStopShutdown;
        public ICommand OnLogOutClickCommand { get; set; }
        public ICommand OnOpenOnlineSystemClickCommand { get; set; }
        public ICommand OnAboutClickCommand { get; set; }
        public ICommand OnTrayIconClickCommand { get; set; }
        public ICommand OnSeeTransactionsClickCommand { get; set; }
        public ICommand OnCloseClickCommand { get; set; }
        public ICommand OnShowClickCommand { get; set; }
        public ICommand OnShowLoginClickCommand { get; set; }
        public ICommand HideCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        public ICommand WindowClosing { get; set; }
        public ICommand OnClickRestartCommand { get; set; }
        /// <summary>
        /// Starts true, and Close and LogOut set it to false. WindowClosing's CanExecute reads it,
        /// so after that the closing handler is disabled.
        /// </summary>
        private bool _canStopShutdown = true;

        public MainVM(
            IUserREP userRep,
            ITerminalREP terminalREP,
            IRealTimeInfoService realTimeInfoService,
            INavigationService navigationService,
            IRemoteTransactionService remoteTransactionService,
            IPropertiesHelper propertiesHelper
            )
        {
            _userRep = userRep;
            _terminalREP = terminalREP;
            _realTimeInfoService = realTimeInfoService;
            _navigationService = navigationService;
            _remoteTransactionService = remoteTransactionService;
            _propertiesHelper = propertiesHelper;

            OnLogOutClickCommand = new Command(LogOutClick);
            OnOpenOnlineSystemClickCommand = new Command(OpenOnlineSystem);
            OnAboutClickCommand = new Command(OpenAboutWindow);
            OnSeeTransactionsClickCommand = new Command(SeeTransactions);
            OnCloseClickCommand = new Command(Close);
            OnShowClickCommand = new Command(MaximizeMainWindow);
            HideCommand = new Command(Hide);
            CancelCommand = new Command(CancelClosingDialog);
            AlwaysMinimize = _propertiesHelper.AlwaysMinimizeSettings.AlwaysMinimize;
            WindowClosing = new RelayCommand<CancelEventArgs>(OnWindowClosing, args => CanStopShutdown);
            // Restarts with false, while LogOut passes true.
            OnClickRestartCommand = new Command(() => { ((App)Application.Current).Restart(false); });

            BuildPagesList();
        }

        /// <summary>
        /// The first entry is Catalog or NewSale, and an enabled treasure flag appends the two
        /// revenue pages. History is inserted at index 1, right after the first entry. For example,
        /// with a catalog, treasure enabled and an empty function list, the order is Catalog,
        /// History, RevenueHistory, RevenueInstallmentsHistory.
        /// </summary>
        private void BuildPagesList()
        {
            PagesList = new List<NavigatePage>();

            if (_propertiesHelper.HasCatalog)
            {
                PagesList.Add(new NavigatePage(CatalogVM.MainWindowHeader, () =>
                    _navigationService.NavigateTo<CatalogVM>()));
            }
            else
            {
                PagesList.Add(new NavigatePage(NewSaleVM.MainWindowHeader, () =>
                    _navigationService.NavigateTo<NewSaleVM>()));
            }

            if (_propertiesHelper.TreasureEnabled)
            {
                PagesList.Add(new NavigatePage(RevenueHistoryVM.MainWindowHeader, () =>
                    _navigationService.NavigateTo<RevenueHistoryVM>()));

                PagesList.Add(new NavigatePage(RevenueInstallmentsHistoryVM.MainWindowHeader, () =>
                    _navigationService.NavigateTo<RevenueInstallmentsHistoryVM>()));
            }

            // An empty function list also grants History. Index 1 is always valid because one
            // entry is always added above.
            if (!_propertiesHelper.Functions.Any() || _propertiesHelper.Functions.Any(function => function.Code == FunctionCodes.VerExportarOperacao))
            {
                PagesList.Insert(1, new NavigatePage(HistoryVM.MainWindowHeader, () =>
                    _navigationService.NavigateTo<HistoryVM>()));
            }

            // Unlike History, this entry needs the function code to be present, and an empty list
            // does not grant it.
            if (_propertiesHelper.Functions.Any(function => function.Code == FunctionCodes.VerOperacoesRemotas))
            {
                PagesList.Add(new NavigatePage(RemoteTransactionVM.MainWindowHeader, () =>
                    _navigationService.NavigateTo<RemoteTransactionVM>()));
            }
        }

        private void OpenAboutWindow()
        {
            AboutVM.OpenAboutWindow();
        }

        private void SeeTransactions()
        {
            _navigationService.NavigateTo<RemoteTransactionVM>();
            // The page changes before the window is shown, so it appears on the remote
            // transactions page.
            Application.Current.MainWindow.Show();
        }

        private async void Close()
        {
            // The flag is cleared first, and Dispose is awaited so that the service is stopped and
            // the terminal set offline before Shutdown.
            _canStopShutdown = false;
            await Dispose();
            Application.Current.Shutdown();
        }

        private void MaximizeMainWindow()
        {
            Application.Current.MainWindow.Show();
        }

        private void Hide()
        {
            // The current AlwaysMinimize value is persisted, and the closing dialog is dismissed
            // if it is open.
            Application.Current.MainWindow.Hide();
            saveAlwaysMinimize();
            CancelClosingDialog();
        }

        private async void LogOutClick()
        {
            await LogOut();
        }

        /// <summary>
        /// The logout response is not inspected, so the app restarts whether or not the request
        /// succeeded. Returning a Task lets callers await it.
        /// </summary>
        public virtual async Task LogOut()
        {
            log.Info("Fazendo requisição de logoff e ignorando erro");
            RequestResponse<ErrorMOD> result = await _userRep.LogoutAsync();
            _canStopShutdown = false;

            ((App)Application.Current).Restart(true);
        }

        private async void OpenOnlineSystem()
        {
            AnalyticsLogger.SendAnalyticsViewHitAsync("Abrir_Site");

            // On failure a dialog is shown and nothing is opened. Otherwise the token and
            // url=merchant become query parameters of the loginToken address.
            RequestResponse<TalbeDex.UI.Windows.Domain.Model.UserTokenMOD> result = await _userRep.GetUserTokenAsync();

            if (result.Error != null)
            {
                MessengerInstance.Send(new CustomDialogMessage<string>(
                     TranslationHelper.GetUIString(MessagesEnum.OpenOnlineSystemError),
                     TranslationHelper.GetUIString(MessagesEnum.Error),
                     this));
                return;
            }

            QueryObject queryToken = new QueryObject("token", result.Response.UserToken);
            QueryObject queryURL = new QueryObject("url", "merchant");

            // UseShellExecute makes the operating system open the URL with its default handler.
            Process.Start(new ProcessStartInfo(HttpHelper.BuildCustomUri("/local/v2/loginToken", queryToken, queryURL).Uri.ToString()) { UseShellExecute = true });
        }

        public void OnWindowClosing(CancelEventArgs args)
        {
            // Closing is always cancelled here. With VerOperacoesRemotas the dialog or Hide takes
            // over. Otherwise Close shuts down after cleanup, with _canStopShutdown already false.
            args.Cancel = true;

            if (HasFunction(FunctionCodes.VerOperacoesRemotas))
            {
                ShowClosingDialog();
                return;
            }

            Close();
        }

        public bool HasFunction(string function)
        {
            return _propertiesHelper.Functions.Any(f => f.Code == function);
        }

        /// <summary>
        /// The real-time service is started before the landing page loads; pending remote requests
        /// are resolved only after that navigation completes. A window started hidden and first
        /// shown by a remote sale already holds that sale's page, which is kept.
        /// </summary>
        public async void OnShow()
        {
            _realTimeInfoService.Run();

            // The HasCatalog check mirrors the first menu entry that BuildPagesList chooses.
            if (CurrentViewModel == null && _propertiesHelper.HasCatalog)
                await _navigationService.NavigateToAsync<CatalogVM>();
            else if (CurrentViewModel == null)
                await _navigationService.NavigateToAsync<NewSaleVM>();

            await _remoteTransactionService.ResolvePendingRemoteTransactions();
        }

        public void ShowClosingDialog()
        {
            if (!alwaysMinimize)
            {
                // With AlwaysMinimize off, the dialog is built around this view model and sent
                // through the messenger. Otherwise the window is hidden directly.
                BaseMetroDialog dialog= new CloseOrMinimizeDialog(this);
                base.MessengerInstance.Send(new CustomDialogMessage<BaseMetroDialog>(dialog, null, this));
            }
            else
            {
                Hide();
            }
        }

        public void CancelClosingDialog()
        {
            // Hide calls this as well, so an open closing dialog is dismissed after hiding.
            base.MessengerInstance.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage
            <NotificationMessageEnum>(NotificationMessageEnum.CLOSE_DIALOG, null));
        }

        /// <summary>
        /// The offline request is sent only when a token exists. An error is only logged, so
        /// shutdown still goes ahead.
        /// </summary>
        public async Task Dispose()
        {
            if (_realTimeInfoService != null)
                _realTimeInfoService.Kill();

            if (!ValidationHelper.IsEmptyOrVoid(_propertiesHelper.Token))
            {
                RequestResponse<ErrorMOD> result = await _terminalREP.SetOfflineAsync();

                if (result.Error != null)
                    log.Error("Erro ao setar terminal offline", result.Error);
            }
        }

        private void saveAlwaysMinimize()
        {
            // A new settings object is built and assigned as a whole, rather than changing the
            // stored instance.
            AlwaysMinimizeSettings settings = new AlwaysMinimizeSettings();
            settings.AlwaysMinimize = this.AlwaysMinimize;
            _propertiesHelper.AlwaysMinimizeSettings = settings;
        }
    }
}
