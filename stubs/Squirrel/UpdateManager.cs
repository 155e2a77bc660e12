// Stand-in for Squirrel's UpdateManager, EasyModeMixin and SquirrelAwareApp. Install layout: a root
// folder (the one above the running program's folder) holding "packages" for the
// downloaded .nupkg files and one "app-<version>" folder per installed version. The update
// address is a local folder or an http(s) URL holding a RELEASES file and the packages it names.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Squirrel
{
    public class UpdateManager : IDisposable
    {
        private readonly string _urlOrPath;
        private HttpClient _http;

        /// <param name="urlOrPath">Where the RELEASES file is; may be null when only shortcuts are handled.</param>
        /// <param name="applicationName">Unused; the program passes null.</param>
        /// <param name="rootDirectory">Unused; the program passes null.</param>
        /// <param name="urlDownloader">Unused; the program passes null.</param>
        public UpdateManager(string urlOrPath, string applicationName = null, string rootDirectory = null, object urlDownloader = null)
        {
            _urlOrPath = urlOrPath;
            RootAppDirectory = Path.GetDirectoryName(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            ApplicationName = Path.GetFileName(RootAppDirectory);
        }

        internal string ApplicationName { get; }

        public string RootAppDirectory { get; }

        private string PackagesDirectory
        {
            get { return Path.Combine(RootAppDirectory, "packages"); }
        }

        private bool IsWebAddress
        {
            get { return _urlOrPath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || _urlOrPath.StartsWith("https://", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Reads RELEASES at the update address. Null when it lists no full package; otherwise the
        /// newest full package is the future release, to apply when it differs from the running
        /// version (newer or older).
        /// </summary>
        public async Task<UpdateInfo> CheckForUpdate()
        {
            string content = IsWebAddress
                ? await Http.GetStringAsync(Address("RELEASES"))
                : await File.ReadAllTextAsync(Path.Combine(_urlOrPath, "RELEASES"));
            ReleaseEntry future = ReleaseEntry.ParseReleaseFile(content)
                .OrderBy(entry => entry.Version.Normalized)
                .LastOrDefault();
            if (future == null)
            {
                return null;
            }
            Version current = SemanticVersion.Normalize(Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(0, 0));
            var toApply = new List<ReleaseEntry>();
            if (future.Version.Normalized != current)
            {
                toApply.Add(future);
            }
            return new UpdateInfo(future, toApply);
        }

        /// <summary>Copies each package into the packages folder.</summary>
        public async Task DownloadReleases(IEnumerable<ReleaseEntry> releasesToDownload)
        {
            Directory.CreateDirectory(PackagesDirectory);
            foreach (ReleaseEntry release in releasesToDownload)
            {
                using (Stream source = IsWebAddress
                    ? await Http.GetStreamAsync(Address(release.Filename))
                    : File.OpenRead(Path.Combine(_urlOrPath, release.Filename)))
                using (FileStream file = File.Create(Path.Combine(PackagesDirectory, release.Filename)))
                {
                    await source.CopyToAsync(file);
                }
            }
        }

        /// <summary>
        /// Unpacks the future release's package (its lib/&lt;framework&gt;/ files) into
        /// app-&lt;version&gt; and lets the new version run its update hook. Returns that folder.
        /// </summary>
        public Task<string> ApplyReleases(UpdateInfo updateInfo, Action<int> progress)
        {
            return Task.Run(() =>
            {
                progress(0);
                ReleaseEntry release = updateInfo.ReleasesToApply.LastOrDefault() ?? updateInfo.FutureReleaseEntry;
                string appDirectory = Path.Combine(RootAppDirectory, "app-" + release.Version);
                if (Directory.Exists(appDirectory))
                {
                    Directory.Delete(appDirectory, true);
                }
                using (ZipArchive package = ZipFile.OpenRead(Path.Combine(PackagesDirectory, release.Filename)))
                {
                    List<ZipArchiveEntry> files = package.Entries
                        .Where(entry => entry.FullName.StartsWith("lib/", StringComparison.OrdinalIgnoreCase) && entry.Name.Length > 0)
                        .ToList();
                    for (int i = 0; i < files.Count; i++)
                    {
                        // lib/<framework>/<path> goes to app-<version>/<path>.
                        string target = Path.Combine(appDirectory, Path.Combine(files[i].FullName.Split('/').Skip(2).ToArray()));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        files[i].ExtractToFile(target, true);
                        progress((i + 1) * 90 / files.Count);
                    }
                }
                string newExe = Path.Combine(appDirectory, Path.GetFileName(Environment.ProcessPath ?? string.Empty));
                if (File.Exists(newExe))
                {
                    using (Process hook = Process.Start(newExe, "--squirrel-updated " + release.Version))
                    {
                        hook.WaitForExit(15000);
                    }
                }
                progress(100);
                return appDirectory;
            });
        }

        /// <summary>
        /// Creates shortcuts named after the program's product name. They start the program
        /// through Update.exe in the root folder when it is there, otherwise the program itself.
        /// The program passes false, null and null for the last three parameters.
        /// </summary>
        public void CreateShortcutsForExecutable(string exeName, ShortcutLocation locations, bool updateOnly, string programArguments, string icon)
        {
            string exePath = Path.Combine(AppContext.BaseDirectory, exeName);
            string updateExe = Path.Combine(RootAppDirectory, "Update.exe");
            bool viaUpdate = File.Exists(updateExe);
            foreach (string link in ShortcutPaths(exePath, locations))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(link));
                Type shellType = Type.GetTypeFromProgID("WScript.Shell", true);
                dynamic shell = Activator.CreateInstance(shellType);
                dynamic shortcut = shell.CreateShortcut(link);
                shortcut.TargetPath = viaUpdate ? updateExe : exePath;
                shortcut.Arguments = viaUpdate ? "--processStart \"" + exeName + "\"" : string.Empty;
                shortcut.WorkingDirectory = viaUpdate ? RootAppDirectory : AppContext.BaseDirectory;
                shortcut.IconLocation = exePath;
                shortcut.Save();
            }
        }

        internal void RemoveShortcutsForExecutable(string exeName, ShortcutLocation locations)
        {
            foreach (string link in ShortcutPaths(Path.Combine(AppContext.BaseDirectory, exeName), locations))
            {
                if (File.Exists(link))
                {
                    File.Delete(link);
                }
            }
        }

        /// <summary>
        /// Starts the newest installed version (or this program) once this process has ended, then
        /// ends this process.
        /// </summary>
        public static void RestartApp()
        {
            string exeName = Path.GetFileName(Environment.ProcessPath);
            string root = Path.GetDirectoryName(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            string exePath = Directory.GetDirectories(root, "app-*")
                .Select(folder => Path.Combine(folder, exeName))
                .Where(File.Exists)
                .OrderBy(path => AppVersionOf(path))
                .LastOrDefault() ?? Path.Combine(AppContext.BaseDirectory, exeName);

            // The program lets only one copy run, so the new one starts after this process is gone.
            string command = "Wait-Process -Id " + Environment.ProcessId + " -ErrorAction SilentlyContinue; Start-Process -FilePath " + Quote(exePath);
            Process.Start(new ProcessStartInfo("powershell.exe", "-NoProfile -WindowStyle Hidden -Command \"" + command.Replace("\"", "\\\"") + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            });
            Environment.Exit(0);
        }

        public void Dispose()
        {
            _http?.Dispose();
            _http = null;
        }

        private HttpClient Http
        {
            get { return _http ?? (_http = new HttpClient()); }
        }

        private string Address(string fileName)
        {
            return _urlOrPath.TrimEnd('/') + "/" + fileName;
        }

        private IEnumerable<string> ShortcutPaths(string exePath, ShortcutLocation locations)
        {
            string title = FileVersionInfo.GetVersionInfo(exePath).ProductName;
            string linkName = (string.IsNullOrWhiteSpace(title) ? Path.GetFileNameWithoutExtension(exePath) : title) + ".lnk";
            if (locations.HasFlag(ShortcutLocation.Desktop))
            {
                yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), linkName);
            }
            if (locations.HasFlag(ShortcutLocation.StartMenu))
            {
                yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "Programs", ApplicationName, linkName);
            }
        }

        private static Version AppVersionOf(string exePath)
        {
            Version version;
            string folder = Path.GetFileName(Path.GetDirectoryName(exePath)).Substring("app-".Length);
            return Version.TryParse(folder, out version) ? SemanticVersion.Normalize(version) : new Version(0, 0);
        }

        private static string Quote(string text)
        {
            return "'" + text.Replace("'", "''") + "'";
        }
    }

    /// <summary>Shortcut calls for the running program.</summary>
    public static class EasyModeMixin
    {
        public static void CreateShortcutForThisExe(this UpdateManager mgr)
        {
            mgr.CreateShortcutsForExecutable(Path.GetFileName(Environment.ProcessPath), ShortcutLocation.Desktop | ShortcutLocation.StartMenu, false, null, null);
        }

        public static void RemoveShortcutForThisExe(this UpdateManager mgr)
        {
            mgr.RemoveShortcutsForExecutable(Path.GetFileName(Environment.ProcessPath), ShortcutLocation.Desktop | ShortcutLocation.StartMenu);
        }
    }

    /// <summary>
    /// Runs the program's install, update and uninstall hooks when it is started with
    /// "--squirrel-install|updated|uninstall &lt;version&gt;", then ends the process.
    /// </summary>
    public static class SquirrelAwareApp
    {
        public static void HandleEvents(Action<Version> onInitialInstall, Action<Version> onAppUpdate, Action<Version> onAppUninstall)
        {
            string[] args = Environment.GetCommandLineArgs().Skip(1).ToArray();
            var hooks = new Dictionary<string, Action<Version>>
            {
                { "--squirrel-install", onInitialInstall },
                { "--squirrel-updated", onAppUpdate },
                { "--squirrel-uninstall", onAppUninstall }
            };
            Action<Version> hook;
            if (args.Length < 2 || !hooks.TryGetValue(args[0], out hook))
            {
                return;
            }
            hook(new Version(args[1]));
            Environment.Exit(0);
        }
    }
}
