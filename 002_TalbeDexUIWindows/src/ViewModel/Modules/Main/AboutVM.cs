/*
 * Exposes version strings and the terminal id for the about window to bind to. Each getter reads
 * its value on every call: from the running assembly's metadata, from a DLL's file version info,
 * from a fixed value, or from the injected properties helper. OpenAboutWindow is static and builds
 * the window itself.
 */
using System;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Extensions;
using TalbeDex.UI.Windows.View.Modules.Main;
using System.Reflection;
using System.Windows;
using System.Diagnostics;
using Compression = System.IO.Compression;
using GalaSoft.MvvmLight;
using System.IO;

namespace TalbeDex.UI.Windows.ViewModel.Modules.Main
{
    public sealed class AboutVM : ViewModelBase
    {
        private readonly IPropertiesHelper _propertiesHelper;

        public AboutVM(IPropertiesHelper propertiesHelper)
        {
            this._propertiesHelper = propertiesHelper;
        }

        public string SystemVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string SiTefVersion
        {
            // The ".." step climbs from the assembly's file path to its folder, so the version is
            // read from the DLL sitting beside the executing assembly.
            get { return FileVersionInfo.GetVersionInfo(Path.Combine(Assembly.GetExecutingAssembly().Location, @"..\CliSiTef32I.dll")).FileVersion.ToString(); }
        }

        public string VsPagueVersion
        {
            get { return "3.1.0"; }
        }

        public string TerminalId
        {
            get { return _propertiesHelper.TerminalId; }
        }

        public static void OpenAboutWindow()
        {
            // The dialog is modal over the application's main window.
            Application.Current.MainWindow.ShowModalDialog(new AboutWindow());
        }
    }
}
