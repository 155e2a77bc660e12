/*
 * Code-behind for the main application window. It listens on the MVVM Light messenger and turns
 * messages into on-screen effects: metro dialogs, bottom and receipt flyouts, an update banner and
 * tray balloon tips. Its registrations are made in the constructor and undone on Unloaded. Tray
 * click handlers and the notifications helper are set up only when the user's functions include
 * the remote-operations code. At most one step dialog is tracked at a time, and a later step
 * message moves its content into the dialog that is already open. OnContentRendered tells the main
 * view model that the window is on screen.
 */
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Messages;
using TalbeDex.UI.Windows.Services;
using TalbeDex.UI.Windows.ViewModel.Modules.Main;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CommonServiceLocator;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TalbeDex.UI.Windows.View.Modules.Main
{
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// The step dialog now shown, or null. ShowStepsDialog sets it and CloseDialog clears it,
        /// and while it is set, later step messages reuse it instead of opening another dialog.
        /// </summary>
        private BaseMetroDialog currentDialog;
        private readonly IPropertiesHelper _propertiesHelper;

        public MainWindow()
        {
            InitializeComponent();

            _propertiesHelper = ServiceLocator.Current.GetInstance<IPropertiesHelper>();
            // Only users holding the remote-operations function get tray click and balloon
            // handlers and a started notifications helper.
            if (_propertiesHelper.Functions.Any(function => function.Code == FunctionCodes.VerOperacoesRemotas))
            {
                var serviceTransactionRemote = ServiceLocator.Current.GetInstance<IRemoteTransactionService>();

                uiTaskBar.TrayLeftMouseUp += OpenApplicationWindow;
                uiTaskBar.TrayBalloonTipClicked += serviceTransactionRemote.OnTrayBalloonTipClick;
                ServiceLocator.Current.GetInstance<NotificationsHelper>().Start();
            }

            // Registered here, not on Loaded, so that a window started hidden (--background) already
            // receives remote sales and dialogs; Unloaded removes them.
            SimpleIoc.Default.Register<IDialogCoordinator>(() => DialogCoordinator.Instance);

            Messenger.Default.Register<CustomDialogMessage<string>>(this, ShowAlertDialog);
            Messenger.Default.Register<CustomDialogMessage<BaseMetroDialog>>(this, ShowStepsDialog);
            Messenger.Default.Register<NotificationMessage<NotificationMessageEnum>>(this, NotificationMessage);

            Messenger.Default.Register<NewAvailableVersionMessage>(this, (version) =>
            {
                uiBottomNotification.Visibility = Visibility.Visible;
            });

            Messenger.Default.Register<TaskBarMessage>(this, (message) =>
            {
                ShowTaskBarNotification(message.Title, message.Message);
            });

            // Every registration made above is undone here, keeping the messenger from holding
            // or calling a closed window.
            Unloaded += (sender, args) =>
            {
                SimpleIoc.Default.Unregister<IDialogCoordinator>(DialogCoordinator.Instance);

                Messenger.Default.Unregister<CustomDialogMessage<string>>(this);
                Messenger.Default.Unregister<CustomDialogMessage<BaseMetroDialog>>(this);
                Messenger.Default.Unregister<NotificationMessage<NotificationMessageEnum>>(this);
                Messenger.Default.Unregister<NewAvailableVersionMessage>(this);
                Messenger.Default.Unregister<TaskBarMessage>(this);
            };
            // Closing the window hides and disposes the tray icon through CloseTrayIcon.
            Closed += CloseTrayIcon;
        }


        private void NotificationMessage(NotificationMessage<NotificationMessageEnum> message)
        {
            switch (message.Content)
            {
                case NotificationMessageEnum.CLOSE_DIALOG:
                    CloseDialog();
                    break;
                case NotificationMessageEnum.CLOSE_RECEIPT_FLYOUT:
                    CloseReceiptFlyout();
                    break;
                case NotificationMessageEnum.SHOW_BOTTOM_FLYOUT:
                    ShowBottomFlyout(message.Notification);
                    break;
                case NotificationMessageEnum.SHOW_RECEIPT_FLYOUT:
                    ShowReceiptFlyout();
                    break;
                case NotificationMessageEnum.OPEN_APPLICATION_WINDOW:
                    OpenApplicationWindow();
                    break;
            }
        }

        /// <summary>
        /// Shows the message and closes the flyout when this call's own delay ends, 6000 ms by
        /// default. If a second message arrives 3000 ms after the first, it disappears when the
        /// first call's delay expires at 6000 ms.
        /// </summary>
        private async void ShowBottomFlyout(string message, int duration = 6000)
        {
            ((TextBlock)uiBottomFlyout.Content).Text = message;
            uiBottomFlyout.IsOpen = true;
            await Task.Delay(duration);
            uiBottomFlyout.IsOpen = false;
        }

        private void ShowReceiptFlyout()
        {
            // An open flyout is closed first, so that setting IsOpen to true is a real change and
            // the flyout opens again.
            if (uiBottomReceiptFlyout.IsOpen)
            {
                uiBottomReceiptFlyout.IsOpen = false;
            }

            uiBottomReceiptFlyout.IsOpen = true;
        }

        private void CloseReceiptFlyout()
        {
            uiBottomReceiptFlyout.IsOpen = false;
        }

        private void CloseBottomFlyout(object sender, MouseButtonEventArgs e)
        {
            uiBottomFlyout.IsOpen = false;
        }

        private void CloseBottomNotification(object sender, RoutedEventArgs e)
        {
            uiBottomNotification.Visibility = Visibility.Collapsed;
        }

        private void CloseDialog()
        {
            // Locking on the window makes CloseDialog and ShowStepsDialog read and change
            // currentDialog one caller at a time.
            lock (this)
            {
                if (currentDialog != null)
                {
                    // The hide is started but not awaited. currentDialog is cleared at once, so
                    // the next step message opens a fresh dialog.
                    DialogManager.HideMetroDialogAsync(this, currentDialog);
                    currentDialog = null;
                }
            }
        }

        private void ShowStepsDialog(CustomDialogMessage<BaseMetroDialog> message)
        {
            lock (this)
            {
                // With no dialog open, the message's own dialog is shown and remembered.
                if (currentDialog == null)
                {
                    DialogManager.ShowMetroDialogAsync(this, message.Message);
                    currentDialog = message.Message;
                }
                else
                {
                    // The content leaves its own dialog first: WPF refuses an element that still
                    // has another logical parent.
                    var content = message.Message.Content;
                    message.Message.Content = null;
                    currentDialog.Content = content;
                    currentDialog.Title = message.Message.Title;
                    // Forces a layout pass so the open dialog redraws with the moved content and
                    // the new title.
                    currentDialog.UpdateLayout();
                }
            }
        }

        private void ShowAlertDialog(CustomDialogMessage<string> message)
        {
            // Alert dialogs are not stored in currentDialog, so they do not affect how step
            // dialogs are shown or closed.
            DialogManager.ShowMessageAsync(this, message.Title, message.Message);
        }

        protected override void OnContentRendered(EventArgs e)
        {
            // The cast gives null if DataContext is not a MainVM, and the call to OnShow then
            // throws.
            var viewModel = this.DataContext as MainVM;
            viewModel.OnShow();
        }

        #region TaskBar

        public void CloseTrayIcon(object sender = null, EventArgs args = null)
        {
            // After the first call uiTaskBar is null, so later calls, such as the Closed handler,
            // do nothing.
            if (uiTaskBar != null)
            {
                this.uiTaskBar.Visibility = Visibility.Collapsed;
                this.uiTaskBar.Dispose();
                this.uiTaskBar = null;
            }
        }

        public void OpenApplicationWindow(object sender = null, EventArgs e = null)
        {
            // Acts on the application's main window, which may not be this instance. It shows the
            // window if hidden, restores it from minimised and brings it to the front.
            var currentWindow = Application.Current.MainWindow;
            if (!currentWindow.IsVisible)
            {
                currentWindow.Show();
            }

            if (currentWindow.WindowState == WindowState.Minimized)
            {
                currentWindow.WindowState = WindowState.Normal;
            }
            currentWindow.Activate();
            currentWindow.Focus();
        }

        public void ShowTaskBarNotification(string title, string message)
        {
            // The current balloon is hidden first so the new one replaces it.
            uiTaskBar.HideBalloonTip();
            uiTaskBar.ShowBalloonTip(title, message, this.uiTaskBar.Icon, largeIcon: true);
        }

        #endregion
    }
}
