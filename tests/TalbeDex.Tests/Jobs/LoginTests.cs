/*
 * Logs in through LoginVM, first with a wrong password and then with the right one, reading each
 * outcome from the NotificationMessage it sends through the default Messenger. It then logs out
 * through the user repository and checks that the store no longer finds the session. The finally
 * block unregisters the listener and logs the fixture back in, because this test clears the token
 * and ends the session.
 */
using System;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.ViewModel.Modules.Main;
using Xunit;

namespace TalbeDex.Tests.Jobs
{
    [Collection("api")]
    public class LoginTests
    {
        private readonly ApiFixture _api;
        public LoginTests(ApiFixture api) { _api = api; }

        [Fact]
        public void LogInThenLogOut()
        {
            Boot.Start();
            var props = SimpleIoc.Default.GetInstance<IPropertiesHelper>();
            props.Token = null;
            var vm = SimpleIoc.Default.GetInstance<LoginVM>();
            NotificationMessageEnum? sent = null;
            Messenger.Default.Register<NotificationMessage<NotificationMessageEnum>>(this, m => sent = m.Content);
            try
            {
                // A wrong password is refused, and nothing is stored.
                vm.Credentials.UserName = ApiFixture.User;
                vm.Credentials.Password = "wrong123";
                vm.LoginCommand.Execute(null);
                // The login answers asynchronously, so the test waits for the message before
                // checking what was sent.
                Boot.Until(() => sent != null, "LOGIN_ERROR");
                Assert.Equal(NotificationMessageEnum.LOGIN_ERROR, sent);
                Assert.Null(props.Token);

                // Cleared so the next wait ends only on the second login's message, not the
                // earlier error.
                sent = null;
                vm.Credentials.Password = ApiFixture.Password;
                vm.LoginCommand.Execute(null);
                Boot.Until(() => sent != null, "LOGIN");
                Assert.Equal(NotificationMessageEnum.LOGIN, sent);

                // The token stored by the login must name a session in the store that carries this
                // machine's name, which shows the login sent the machine name along.
                var session = _api.Store.FindSession(props.Token);
                Assert.NotNull(session);
                Assert.Equal(Environment.MachineName, session.PcName);
                Assert.Equal(ApiFixture.User, props.LastLogin);

                // MainVM.LogOut's call (MainVM itself needs WPF, see StartTests); the session ends.
                Assert.Null(SimpleIoc.Default.GetInstance<IUserREP>().LogoutAsync().Result.Error);
                // The same token no longer finds a session once logout succeeds.
                Assert.Null(_api.Store.FindSession(props.Token));
            }
            finally
            {
                Messenger.Default.Unregister(this);
                _api.LogIn();
            }
        }
    }
}
