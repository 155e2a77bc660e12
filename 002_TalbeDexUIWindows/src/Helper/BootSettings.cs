/*
 * Writes the per-user Windows registry entries that start the running executable at sign-in and
 * register the TalbeDex custom URL protocol. UpdateRegistry adds or removes a value under the
 * current user's Run key, depending on BootOnStartup, which starts as true. CreateCustomProtocol
 * and RemoveCustomProtocol add and delete the protocol key under Software\Classes. All paths come
 * from static fields read from the process location once, when the class is first used.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;

namespace TalbeDex.UI.Windows.Helper
{
    public class BootSettings
    {
        private readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// This is the folder holding the running executable. The Run entry and the protocol
        /// registration are both built from it.
        /// </summary>
        private static string BaseDir = Path.GetDirectoryName(Environment.ProcessPath);
        private static string FileName = Path.GetFileName(Environment.ProcessPath);
        /// <summary>
        /// This is the key name under Software\Classes, and so the scheme that browsers hand to the
        /// registered command.
        /// </summary>
        private static string CustomProtocolName = "TalbeDex";

        public BootSettings()
        {
            BootOnStartup = true; // Default to true
        }

        public bool BootOnStartup { get; set; }

        public void UpdateRegistry()
        {
            using (RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(
                      "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                if (BootOnStartup)
                {
                    string command = Path.Combine(BaseDir, FileName);
                    // The path is quoted so that a folder containing spaces still parses as one
                    // program, and --background is passed as its argument.
                    rkApp.SetValue("SaudeApp", $"\"{command}\" --background");
                }
                else
                {
                    // DeleteValue throws when the value is absent, so the value is removed only if
                    // it exists.
                    if (rkApp.GetValue("SaudeApp") != null)
                        rkApp.DeleteValue("SaudeApp");
                }
            }
        }

        public void CreateCustomProtocol()
        {
            using (RegistryKey root = Registry.CurrentUser.CreateSubKey(@"Software\Classes"))
            {
                // This is the parent of the executable's folder, so the icon and Update.exe are
                // looked for one level up. For example, BaseDir C:\Apps\TalbeDex\app gives
                // C:\Apps\TalbeDex\app.ico.
                string dirPath = Path.GetDirectoryName(BaseDir);
                using RegistryKey key = root.CreateSubKey(CustomProtocolName);
                // An empty "URL Protocol" value is what marks the key as a URL protocol handler
                // for Windows.
                key.SetValue("URL Protocol", "");

                using (RegistryKey icon = key.CreateSubKey(@"DefaultIcon")) icon.SetValue("", Path.Combine(dirPath, "app.ico"));
                using (RegistryKey command = key.CreateSubKey(@"shell\open\command")) command.SetValue("", "\"" + Path.Combine(dirPath, "Update.exe") + "\" --processStart TalbeDex.UI.Windows.exe");
                using (RegistryKey open = key.CreateSubKey(@"shell\open")) open.SetValue("FriendlyAppName", TemplateHelper.GetTemplate());

                _logger.Info("Custom browser protocol added to registry.");
            }
        }

        public void RemoveCustomProtocol()
        {
            using (RegistryKey root = Registry.CurrentUser.CreateSubKey(@"Software\Classes"))
            {
                // With false, a missing key is ignored instead of throwing, so removal can run
                // repeatedly.
                root.DeleteSubKeyTree(CustomProtocolName, false);

                _logger.Info("Custom browser protocol removed from registry.");
            }
        }
    }
}
