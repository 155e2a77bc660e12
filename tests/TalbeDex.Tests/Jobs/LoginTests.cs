using System;
using System.Linq;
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
                vm.Credentials.UserName = ApiFixture.User;
                vm.Credentials.Password = ApiFixture.Password;
                vm.LoginCommand.Execute(null);
                Boot.Until(() => sent != null, "LOGIN");
                Assert.Equal(NotificationMessageEnum.LOGIN, sent);

                var session = _api.Store.FindSession(props.Token);
                Assert.NotNull(session);
                Assert.Equal(Environment.MachineName, session.PcName);
                Assert.Equal(ApiFixture.User, props.LastLogin);
                Assert.Equal("Clinica Exemplo", props.MerchantName);
                Assert.Contains(props.Functions, f => f.Code == "MER_08");
                Assert.True(props.TreasureEnabled);
                Assert.False(props.HasCatalog);
                Assert.Equal("J", props.PersonType);
                Assert.Equal(_api.Store.TerminalId, props.TerminalId);

                // MainVM.LogOut's call (MainVM itself needs WPF, see StartTests); the session ends.
                Assert.Null(SimpleIoc.Default.GetInstance<IUserREP>().LogoutAsync().Result.Error);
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
