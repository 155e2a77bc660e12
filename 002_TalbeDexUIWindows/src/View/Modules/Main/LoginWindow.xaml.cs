/*
 * Code-behind for the login window. It copies every password change into the login view model's
 * credentials, sets the first focus on load, and reacts to login notifications from the MVVM Light
 * messenger. The messenger subscription is made on Loaded and removed on Unloaded, so messages
 * reach the window only while it is in the visual tree. A LOGIN message starts the application and
 * closes this window after a short delay. A LOGIN_ERROR message returns focus to the password with
 * its text selected. Pressing the show-password button reveals the password as plain text, and
 * releasing the button or leaving it hides the password again.
 */
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper;

namespace TalbeDex.UI.Windows.View.Modules.Main
{
    public partial class LoginWindow : MetroWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            AnalyticsLogger.SendAnalyticsViewHitAsync("Login");
            Loaded += SetFocus;
            // A PasswordBox offers no bindable text, so each change is handed on to the view model.
            uiPassword.PasswordChanged += (sender, args) => ViewModel.ViewModelLocator.Login.Credentials.Password = uiPassword.Password;

            Loaded += (sender, args) =>
            {
                Messenger.Default.Register<NotificationMessage<NotificationMessageEnum>>(this, NotificationMessage);
            };
            Unloaded += (sender, args) =>
            {
                Messenger.Default.Unregister<NotificationMessage<NotificationMessageEnum>>(this, NotificationMessage);
            };
        }

        public void NotificationMessage(NotificationMessage<NotificationMessageEnum> message)
        {
            switch (message.Content)
            {
                case NotificationMessageEnum.LOGIN:
                    NavigateToMainWindow();
                    break;

                case NotificationMessageEnum.LOGIN_ERROR:
                    this.LoginError();
                    break;
            }
        }

        private async void NavigateToMainWindow()
        {
            ((App)Application.Current).Start();
            // Waits half a second after Start before this window closes.
            await Task.Delay(500);
            this.Close();
        }

        private void LoginError()
        {
            // Deferred to ContextIdle priority so the focus and selection are applied after
            // pending layout and input work, instead of being overridden by it.
            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(delegate
            {
                uiPassword.Focus();
                uiPassword.SelectAll();
            }));
        }

        private void SetFocus(object sender, EventArgs e)
        {
            // An empty user name gets focus first; otherwise the name counts as filled in and the
            // caret goes to the password.
            if (string.IsNullOrEmpty(uiUserName.Text))
            {
                uiUserName.Focus();
            }
            else
            {
                uiPassword.Focus();
            }
        }

        private void ShowPassword()
        {
            // An empty password is never revealed, so the plain-text box stays hidden.
            if (uiPassword.Password.Length > 0)
            {
                uiPassword.Visibility = Visibility.Collapsed;
                uiVisiblePassword.Visibility = Visibility.Visible;
                uiVisiblePassword.Text = uiPassword.Password;
            }
        }

        private void HidePassword()
        {
            uiVisiblePassword.Visibility = Visibility.Collapsed;
            uiPassword.Visibility = Visibility.Visible;
            uiPassword.Focus();
        }

        private void uiShowPassword_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ShowPassword();
            // Marking the press handled keeps it from reaching further handlers.
            e.Handled = true;
        }

        private void uiShowPassword_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            HidePassword();
            e.Handled = true;
        }

        private void uiShowPassword_MouseLeave(object sender, MouseEventArgs e)
        {
           HidePassword();
            e.Handled = true;
        }
    }
}
