using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Messages;
using TalbeDex.UI.Windows.Services;
using Xunit;

namespace TalbeDex.Tests.Jobs
{
    [Collection("api")]
    public class RealTimeInfoTests
    {
        private readonly ApiFixture _api;
        public RealTimeInfoTests(ApiFixture api) { _api = api; api.LogIn(); Boot.Start(); }

        [Fact]
        public void UpdateOfferedAndLogRequested()
        {
            // An update published at AutoUpdateURL + application directory + "/" + version.
            string site = Path.Combine(Path.GetTempPath(), "jobsa-update-" + Guid.NewGuid().ToString("N")) + "/";
            string releases = Path.Combine(site, TemplateHelper.GetTemplate().GetApplicationDirectory(), "9.9.9.9");
            Directory.CreateDirectory(releases);
            string package = Path.Combine(releases, "TalbeDex-9.9.9.9-full.nupkg");
            using (var zip = ZipFile.Open(package, ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry("lib/net10.0/readme.txt").Open())) w.Write("9.9.9.9");
            File.WriteAllText(Path.Combine(releases, "RELEASES"), Convert.ToHexString(SHA1.HashData(File.ReadAllBytes(package))) + " TalbeDex-9.9.9.9-full.nupkg " + new FileInfo(package).Length);
            string root = Path.GetDirectoryName(AppContext.BaseDirectory.TrimEnd('/'));
            string log = Path.Combine(ApplicationDataFolder.GetApplicationDataFolderPath(), "app.log");
            bool hadLog = File.Exists(log);
            File.AppendAllText(log, "jobsA log line\n");
            var realTime = _api.Store.Config["realTime"];
            bool offered = false;
            Messenger.Default.Register<NewAvailableVersionMessage>(this, m => offered = true);
            try
            {
                realTime["RemoteVersion"] = "9.9.9.9";
                realTime["AutoUpdateURL"] = site;
                new HttpClient().PostAsync(_api.App.Urls.First() + "/admin/requestLog", null).Result.EnsureSuccessStatusCode();

                // One tick of RealTimeInfoService.Run's timer (a DispatcherTimer, WindowsBase, which
                // doesn't load here).
                var service = SimpleIoc.Default.GetInstance<IRealTimeInfoService>();
                ((Task)service.GetType().GetMethod("PerformAsync", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, null)).Wait();

                Boot.Until(() => offered, "NewAvailableVersionMessage");
                Assert.True(File.Exists(Path.Combine(root, "app-9.9.9.9", "readme.txt")));
                Boot.Until(() => { lock (_api.Store.Lock) return _api.Store.Logs.Any(l => (string)l["Kind"] == "file" && ((string)l["Text"]).Contains("jobsA log line")); }, "log upload");
                Assert.Equal(_api.Store.TerminalVersion, service.GetType().Assembly.GetName().Version.ToString());
            }
            finally
            {
                Messenger.Default.Unregister(this);
                realTime["RemoteVersion"] = null;
                realTime["AutoUpdateURL"] = "";
                Directory.Delete(site, true);
                if (Directory.Exists(Path.Combine(root, "app-9.9.9.9"))) Directory.Delete(Path.Combine(root, "app-9.9.9.9"), true);
                File.Delete(Path.Combine(root, "packages", "TalbeDex-9.9.9.9-full.nupkg"));
                if (!hadLog) File.Delete(log);
            }
        }
    }
}
