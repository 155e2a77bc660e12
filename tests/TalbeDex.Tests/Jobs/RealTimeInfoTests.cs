/*
 * Runs the real-time info service's heartbeat by calling its private PerformAsync directly, with
 * the API store's "realTime" config supplying the remote version and the update address. The first
 * test publishes an update package in a temporary folder, then checks three things: a tick that
 * announces the program's own version starts no install, a new version starts one and triggers
 * NewAvailableVersionMessage, and a requested log upload reaches the store. Whether an install
 * started is read from a log4net MemoryAppender on the service's logger. The second test points
 * the update address at an unreachable server and expects the failure to be logged at Error level.
 * Each finally block puts back the config, the appender and any files it created.
 */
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
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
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
            var service = SimpleIoc.Default.GetInstance<IRealTimeInfoService>();
            // The version ThisAssembly gives the program.
            string current = (string)service.GetType().Assembly.GetType("ThisAssembly").GetField("AssemblyVersion", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // An update published at AutoUpdateURL + application directory + "/" + version.
            string site = Path.Combine(Path.GetTempPath(), "jobsa-update-" + Guid.NewGuid().ToString("N")) + "/";
            // The layout is site, then the application directory, then the version folder, which
            // holds the package and its RELEASES file.
            string releases = Path.Combine(site, TemplateHelper.GetTemplate().GetApplicationDirectory(), "9.9.9.9");
            Directory.CreateDirectory(releases);
            // A zip with a single text entry, closed by the using blocks before the next line
            // reads it.
            string package = Path.Combine(releases, "TalbeDex-9.9.9.9-full.nupkg");
            using (var zip = ZipFile.Open(package, ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry("lib/net10.0/readme.txt").Open())) w.Write("9.9.9.9");
            // The RELEASES line holds the package's SHA1 in upper-case hex, its file name and its
            // length in bytes. It is computed from the finished file, which is why it comes after
            // the zip is closed.
            File.WriteAllText(Path.Combine(releases, "RELEASES"), Convert.ToHexString(SHA1.HashData(File.ReadAllBytes(package))) + " TalbeDex-9.9.9.9-full.nupkg " + new FileInfo(package).Length);
            // Also at the program's own version, so that a wrong update of it stops at the check.
            Directory.CreateDirectory(Path.Combine(releases, "..", current));
            File.Copy(Path.Combine(releases, "RELEASES"), Path.Combine(releases, "..", current, "RELEASES"));
            // The trailing slash is trimmed so that GetDirectoryName returns the parent of the
            // test's base directory; a path like /a/b/bin/ becomes /a/b, where the install's
            // folders are cleaned up in the finally block.
            string root = Path.GetDirectoryName(AppContext.BaseDirectory.TrimEnd('/'));
            string log = Path.Combine(ApplicationDataFolder.GetApplicationDataFolderPath(), "app.log");
            // Remembered so the finally block deletes the log only if this test created it.
            bool hadLog = File.Exists(log);
            File.AppendAllText(log, "jobsA log line\n");
            var realTime = _api.Store.Config["realTime"];
            bool offered = false;
            Messenger.Default.Register<NewAvailableVersionMessage>(this, m => offered = true);
            // The service logs through the logger named for its type, so an appender added here
            // sees its messages.
            var logger = (Logger)LogManager.GetLogger(service.GetType()).Logger;
            var updates = new MemoryAppender();
            logger.AddAppender(updates);
            // A log4net hierarchy that is not marked configured treats logging as disabled, and no
            // event would reach the appender.
            logger.Repository.Configured = true;
            try
            {
                realTime["AutoUpdateURL"] = site;
                new HttpClient().PostAsync(_api.App.Urls.First() + "/admin/requestLog", null).Result.EnsureSuccessStatusCode();

                // One tick of RealTimeInfoService.Run's timer (a DispatcherTimer, WindowsBase, which
                // doesn't load here) announcing the version; true when the service starts its update.
                bool Tick(string version)
                {
                    // Each tick reads the version from the store's config, so it is set before the
                    // call.
                    realTime["RemoteVersion"] = version;
                    ((Task)service.GetType().GetMethod("PerformAsync", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, null)).Wait();
                    // PopAllEvents also empties the appender, so each tick is judged only by its
                    // own events.
                    return updates.PopAllEvents().Any(e => e.RenderedMessage == "Iniciando atualização");
                }

                Assert.False(Tick(current));
                Assert.True(Tick("9.9.9.9"));
                // The tick ends once its install has, so the next one finds the version installed and starts no second install.
                Assert.True(offered);
                Assert.False(Tick("9.9.9.9"));
                Boot.Until(() => offered, "NewAvailableVersionMessage");
                // Read under the store lock because the upload adds to the logs while the test
                // polls them.
                Boot.Until(() => { lock (_api.Store.Lock) return _api.Store.Logs.Any(l => (string)l["Kind"] == "file" && ((string)l["Text"]).Contains("jobsA log line")); }, "log upload");
            }
            finally
            {
                logger.RemoveAppender(updates);
                Messenger.Default.Unregister(this);
                // Restored so later heartbeats in the collection neither offer an update nor try
                // to reach the temporary site.
                realTime["RemoteVersion"] = null;
                realTime["AutoUpdateURL"] = "";
                Directory.Delete(site, true);
                // Removes what the install wrote beside the test's directory: the unpacked version
                // folder and the downloaded package.
                if (Directory.Exists(Path.Combine(root, "app-9.9.9.9"))) Directory.Delete(Path.Combine(root, "app-9.9.9.9"), true);
                File.Delete(Path.Combine(root, "packages", "TalbeDex-9.9.9.9-full.nupkg"));
                if (!hadLog) File.Delete(log);
            }
        }

        /// <summary>
        /// The update address points at a closed local port, and the announced version differs from
        /// the program's own, so the tick tries to fetch an update.
        /// </summary>
        [Fact] // an update whose server can't be reached is logged by the tick, not thrown where no one catches it
        public void UnreachableUpdateIsLogged()
        {
            var service = SimpleIoc.Default.GetInstance<IRealTimeInfoService>();
            var realTime = _api.Store.Config["realTime"];
            var logger = (Logger)LogManager.GetLogger(service.GetType()).Logger;
            var events = new MemoryAppender();
            logger.AddAppender(events);
            logger.Repository.Configured = true;
            try
            {
                realTime["AutoUpdateURL"] = "http://127.0.0.1:1/";
                realTime["RemoteVersion"] = "9.9.9.8";
                ((Task)service.GetType().GetMethod("PerformAsync", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, null)).Wait();
                // Wait returned without throwing, and the HttpRequestException arrives as an Error
                // event on the service's logger.
                Assert.Contains(events.PopAllEvents(), e => e.Level == Level.Error && e.ExceptionObject is HttpRequestException);
            }
            finally
            {
                logger.RemoveAppender(events);
                realTime["RemoteVersion"] = null;
                realTime["AutoUpdateURL"] = "";
            }
        }
    }
}
