/*
 * Starts the WPF application. The constructor loads settings, sets the pt-BR culture and hooks
 * unhandled exceptions, which are logged and sent as a GELF report. OnStartup resolves the
 * view-model locator and lets Squirrel run its install, update and uninstall hooks. It then allows
 * only one instance through a named mutex: a second launch signals the named ShowMainWindow event,
 * so the first instance brings its window forward, and the second shuts down. The surviving
 * instance loads theme resources, empties the temp folder and parses the command line. It opens
 * the login window, or the main window when a token is stored.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using log4net;

using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Exceptions;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.View.Modules;
using TalbeDex.UI.Windows.ViewModel;
using System.Reflection;
using System.Windows;
using WPFLocalizeExtension.Engine;
using MahApps.Metro;
using log4net.Core;
using System.Reactive.Linq;
using System.Globalization;
using Formatting = Newtonsoft.Json.Formatting;
using CommonServiceLocator;
using Squirrel;
using Microsoft.Win32;

namespace TalbeDex.UI.Windows
{
	/// <summary>
	/// Interação lógica para App.xam
	/// </summary>
	public partial class App : Application
	{

		/// <summary>
		/// Kept in a field so the mutex created in CheckForSingleInstance stays referenced while
		/// the app runs. Its name is the assembly name.
		/// </summary>
		private System.Threading.Mutex _mutex;

		private readonly ILog _logger = LogManager.GetLogger (System.Reflection.MethodBase.GetCurrentMethod ().DeclaringType);

		private IPropertiesHelper PropertyHelper => ServiceLocator.Current.GetInstance<IPropertiesHelper> ();

		/// <summary>
		/// Empty for one template value, otherwise the template's name.
		/// </summary>
		public string WindowTitle => TemplateHelper.GetTemplate ().ToString () == "Evo" ? "" : TemplateHelper.GetTemplate ().ToString ();

		/// <summary>
		/// Default reporter built from the GraylogUrl setting. The two-argument constructor
		/// replaces it.
		/// </summary>
		private readonly ILogREP _logREP = new LogREP (TalbeDex.UI.Windows.Properties.Settings.Default.GraylogUrl);

		/// <summary>
		/// The parameterless constructor runs first, so settings, culture and the exception hook
		/// are in place before the injected reporter and logger replace the defaults. The hook
		/// reads the fields when it fires, so it uses the injected ones.
		/// </summary>
		public App (ILogREP logREP, ILog logger) : this ()
		{
			_logREP = logREP;
			_logger = logger;
		}

		public App ()
		{
			//Configuração do Properties.Settings
			PropertiesHelper.InitializeProperties ();

			//Configuração da cultura da aplicação
			CultureInfo ci = new CultureInfo ("pt-BR");
			LocalizeDictionary.Instance.Culture = ci;

			ExceptionManager em = new ExceptionManager (AppDomain.CurrentDomain);
			em.UnhandledExceptionHandler += UnhandledException;

		}

		private void OnInitialInstall (UpdateManager manager, Version version)
		{
			_logger.Info ("Squirrel's OnInitialInstall event triggered");
			manager.CreateShortcutForThisExe ();
			PropertyHelper.BootSettings.CreateCustomProtocol ();
		}

		private void OnAppUpdate (UpdateManager manager, Version version)
		{
			_logger.Info ($"Squirrel's OnAppUpdate event triggered. New version: {version}");

			//Substitui os atalhos das versões anteriores à 4.7 ao atualizar para a 4.7 ou superior
			if (new Version ("4.7.0.0") <= version)
			{
				_logger.Info ("Replacing old EvCash shortcut for the new Evo shortcut");
				//Remove o antigo atalho na área de trabalho
				string oldDesktopShortcut = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.DesktopDirectory), "EvCash 4.0.lnk");
				_logger.Info ($"Old Evcash desktop shortcut => {oldDesktopShortcut}");
				if (File.Exists (oldDesktopShortcut))
					File.Delete (oldDesktopShortcut);

				//Remove o antigo atalho na pasta de aplicativos TalbeDex
				string oldProgramsShortcut = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.StartMenu), "Programs", "TalbeDex", "EvCash 4.0.lnk");
				_logger.Info ($"Old Evcash start menu shortcut => {oldProgramsShortcut}");
				if (File.Exists (oldProgramsShortcut))
					File.Delete (oldProgramsShortcut);

				//Cria os novos atalhos no menu iniciar e na área de trabalho
				manager.CreateShortcutsForExecutable (Path.GetFileName (Environment.ProcessPath), ShortcutLocation.StartMenu | ShortcutLocation.Desktop, false, null, null);
			}
			PropertyHelper.BootSettings.CreateCustomProtocol ();
		}

		private void OnAppUninstall (UpdateManager manager, Version version)
		{
			_logger.Info ("Squirrel's OnAppUninstall event triggered");
			manager.RemoveShortcutForThisExe ();
		}

		public void UnhandledException (object sender, UnhandledExceptionEventArgs e)
		{
			var ex = e.ExceptionObject as Exception;
			// When HandleUnauthorizedError returns true, nothing is logged or sent.
			if (HttpHelper.HandleUnauthorizedError (ex))
				return;

			_logger.Fatal (ex);

			// Level holds log4net's numeric Fatal value, and Date uses the current thread
			// culture's short date format.
			var logMOD = new LogMOD
			{
				Date = DateTime.Now.ToShortDateString (),
				Level = Level.Fatal.Value,
				UserName = PropertyHelper.UserName,
				Logger = ex.Source,
				Message = ex.Message,
				StackTrace = ex.StackTrace
			};

			// The process ends when this handler returns, so the report is waited for (5 s at most).
			Task.WaitAny (new Task[] { Task.Run (() => _logREP.SendGelfAsync (logMOD)) }, TimeSpan.FromSeconds (5));
		}

		protected async override void OnStartup (StartupEventArgs e)
		{

			// Must run before anything reads the Locator resource.
			InitViewModelLocator ();

			// This UpdateManager has no update source; it serves only the hooks and is disposed
			// once HandleEvents returns.
			using (var updateManager = new UpdateManager (null))
			{
				SquirrelAwareApp.HandleEvents (
					onInitialInstall: (version) => OnInitialInstall (updateManager, version),
					onAppUpdate: (version) => OnAppUpdate (updateManager, version),
					onAppUninstall: (version) => OnAppUninstall (updateManager, version));
			}

			// Checked before base.OnStartup, so a second instance loads no resources, cleans
			// nothing and creates no window.
			if (CheckForSingleInstance () == false)
				return;

			base.OnStartup (e);

			// Preload the resources
			LoadResources ();

			//Ação de limpeza da aplicação
			CleanTemporaryFiles ();
			//Verifica se existe algum token salvo
			InitApp (e);
		}

		private bool CheckForSingleInstance ()
		{
			bool createdNew;
			// With initiallyOwned true, createdNew is false when another process already holds a
			// mutex of this name.
			_mutex = new System.Threading.Mutex(true, Assembly.GetExecutingAssembly ().GetName ().Name, out createdNew);

			if (createdNew == false) {
				var eventHandleName = "ShowMainWindow";
				// Opens the event the first instance created. Because the name already exists, the
				// reset mode given here is ignored, and the first instance's auto-reset event is
				// signalled.
				var eventWaitHandle = new EventWaitHandle (false, EventResetMode.ManualReset, eventHandleName);
				eventWaitHandle.Set ();
				eventWaitHandle.Close ();

				_logger.Info ("Application is already running. Shutting down...");
				Current.Shutdown ();

				return false; // Previous instance wasn't closed but we still need to shut this one down
			}

			var eventWaitHandleName = "ShowMainWindow";
			var showMainWindowEvent = new EventWaitHandle (false, EventResetMode.AutoReset, eventWaitHandleName);
			// Auto-reset, so each signal runs the callback once. The wait never times out (-1) and
			// stays registered (executeOnlyOnce false). The App is passed as state.
			System.Threading.ThreadPool.RegisterWaitForSingleObject (showMainWindowEvent, ShowMainWindowEventCallback, this, -1, false);
			showMainWindowEvent.Close ();
			return true;
		}

		/// <summary>
		/// Runs on a thread-pool thread, so the window work is queued on the UI dispatcher. A main
		/// window started in background mode is hidden and gets shown here; a minimized one is
		/// restored.
		/// </summary>
		private void ShowMainWindowEventCallback (object state, bool timedOut)
		{
			((Application)state).Dispatcher.BeginInvoke ((Action)delegate ()
			{
				var mainWindow = Current.MainWindow;
				if (!mainWindow.IsVisible)
				{
					mainWindow.Show ();
				}
				if (mainWindow.WindowState == WindowState.Minimized)
				{
					mainWindow.WindowState = WindowState.Normal;
				}
				mainWindow.Activate ();
				mainWindow.Focus ();
			});
		}

		public void InitApp (StartupEventArgs e)
		{
			//Leitura dos argumentos da linha de comando
			var opts = (CommandLine.Parser.Default.ParseArguments<CommandLineOptions> (e.Args) as CommandLine.Parsed<CommandLineOptions>)?.Value;
			// Arguments that fail to parse are logged one per line, and the process ends with exit
			// code 1.
			if (opts == null)
			{
				_logger.Info ("Não foi possivel interpretar os argumentos de entrada:");
				foreach (var arg in e.Args)
					_logger.Info (arg);

				_logger.Info ("Encerrando aplicação");
				Environment.Exit (1);
			}

			System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

			//Verifica se existe uma autenticação válida
			if (PropertyHelper.Token == null)
			{
				//Caso não exista nenhuma autenticação, abre a janela de login
				var loginWindow = new View.Modules.Main.LoginWindow ();
				loginWindow.Show ();
			}
			else
			{
				//Caso contrário
				//Inicia a aplicação
				Start (opts);
				// The registry is updated only on the token path, after the main window is
				// created.
				PropertyHelper.BootSettings.UpdateRegistry ();
			}
		}

		/// <summary>
		/// With cleanup, the token is nulled before relaunch; InitApp opens the login window
		/// whenever Token is null. The tray icon is closed before Squirrel restarts the app.
		/// </summary>
		public void Restart (bool cleanup = true)
		{
			//Limpa o token apenas se for necessario
			if (cleanup)				
                PropertyHelper.Token = null;

			((View.Modules.Main.MainWindow)Current.MainWindow).CloseTrayIcon (null, null);

			UpdateManager.RestartApp ();
		}

		public void Start (CommandLineOptions opts = null)
		{
			// Null options fall back to defaults. With Background set, the window is created but
			// stays hidden until the ShowMainWindow event shows it.
			CommandLineOptions options = opts ?? new CommandLineOptions ();
			_logger.Info ("Iniciando aplicacao com os argumentos:");
			_logger.Info (options);

            MainWindow = new View.Modules.Main.MainWindow ();
            if (!options.Background)
                MainWindow.Show ();
		}

		protected override void OnExit (ExitEventArgs e)
		{
			ViewModelLocator.Cleanup ();
			base.OnExit (e);
		}

		private void LoadResources ()
		{
			//Carrega recursos de customização de cor
			ThemeManager.AddAccent ("CustomBlue", new Uri ("/View/Styles/Accents/CustomBlue.xaml", UriKind.RelativeOrAbsolute));
			ThemeManager.AddAppTheme ("CustomBaseDark", new Uri ("/View/Styles/Accents/CustomBaseDark.xaml", UriKind.RelativeOrAbsolute));

			//Carrega recursos de resolução de tela
			var uriPath = TemplateHelper.GetTemplate ().GetAttributeValue<TemplateResourcePathAttribute, string> (attribute => attribute.Path);
			var resourceDictionary = new ResourceDictionary
			{
				Source = new Uri (uriPath, UriKind.Relative)
			};

			Current.Resources.MergedDictionaries.Add (resourceDictionary);
		}

		//Limpa todos os arquivos da pasta temporária
		private void CleanTemporaryFiles ()
		{
			// Creates the folder if it is absent, so GetFiles never meets a missing directory.
			Directory.CreateDirectory (Constants.TempFolder);
			var directory = new DirectoryInfo (Constants.TempFolder);

			foreach (var file in directory.GetFiles ())
			{
				try
				{
					// Delete fails on read-only files, so the flag is cleared first. A failure is
					// logged and the loop moves on.
					file.IsReadOnly = false;
					file.Delete ();
				}
				catch (Exception)
				{
					_logger.Warn ($"Não foi possível apagar o arquivo temporário: {file.FullName}");
				}
			}

			foreach (var dir in directory.GetDirectories ())
			{
				try
				{
					// Recursive, so each subfolder goes with its contents.
					Directory.Delete (dir.FullName, true);
				}
				catch (Exception)
				{
					_logger.Warn ($"Não foi possível apagar a pasta temporária: {dir.FullName}");
				}
			}

		}

		//avoid 'The resource 'Locator' could not be found in the 'Application' resources' error
		private void InitViewModelLocator ()
		{
			// Reading the resource by key is the whole effect; the value is not used.
			var locator = Current.Resources["Locator"];
		}

	}

}
