using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Properties;
using Xunit;

namespace TalbeDex.Tests
{
    /// <summary>
    /// The API stand-in started in-process on 127.0.0.1, with the program's settings pointed at it.
    /// </summary>
    public sealed class ApiFixture : IDisposable
    {
        public const string User = "operador@talbedex.local";
        public const string Password = "talbedex123";

        public WebApplication App { get; }
        public TalbeDexApi.Store Store => (TalbeDexApi.Store)App.Services.GetService(typeof(TalbeDexApi.Store));

        public ApiFixture()
        {
            App = TalbeDexApi.Program.Start("http://127.0.0.1:0");
            int port = new Uri(App.Urls.First()).Port;
            var settings = Settings.Default;
            settings["Host"] = "127.0.0.1";
            settings["Port"] = port;
            settings["EvoApiHost"] = "127.0.0.1";
            settings["EvoMerchantWebHost"] = "127.0.0.1";
            settings["AnalyticsHost"] = "127.0.0.1";
            settings["GraylogUrl"] = "http://127.0.0.1:" + port + "/";
        }

        /// <summary>Logs in as the program does and keeps the token where the repositories read it.</summary>
        public SettingsMOD LogIn()
        {
            var result = new UserREP().AuthenticateAsync(new CredentialsMOD { UserName = User, Password = Password }).GetAwaiter().GetResult();
            Assert.Null(result.Error);
            PropertiesHelper.TokenStatic = result.Response.Token;
            return result.Response;
        }

        public void Dispose() => App.StopAsync().GetAwaiter().GetResult();
    }

    static class TestModule
    {
        /// <summary>As the App constructor does before any property is touched, whichever test runs first.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void InitializeProperties() => PropertiesHelper.InitializeProperties();
    }

    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFixture> { }
}
