/*
 * Periodically reports the running and last-installed versions to the terminal repository and
 * reacts to its reply. Run creates a timer whose tick is PerformAsync and also runs one tick
 * immediately. A reply may trigger a Squirrel update to the advertised version, a log upload, and
 * a new polling interval. An unauthorized error stops polling and restarts the app to the login
 * screen. _currentVersion is the running assembly version. _updatedVersion tracks the last version
 * applied during this session, so the same update is not downloaded twice.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using GalaSoft.MvvmLight.Messaging;
using Squirrel;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Properties;
using TalbeDex.UI.Windows.Threading;
using TalbeDex.UI.Windows.Helper.Enums;

namespace TalbeDex.UI.Windows.Services
{
    class RealTimeInfoService : IRealTimeInfoService
    {
        private readonly ITerminalREP _terminalREP;
        private readonly IPropertiesHelper _propertiesHelper;
        private readonly IAppRestartService _appRestartService;
        /// <summary>
        /// The log upload reads app.log from this folder.
        /// </summary>
        private static readonly string logDir = ApplicationDataFolder.GetApplicationDataFolderPath();
        private static readonly string logFileName = "app.log";
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ILogREP _logREP = new LogREP(Settings.Default.GraylogUrl);
        /**
         * Versão atualizada da aplicação.
         * Na inicialização da aplicação, a versão atualizada deve ser a da aplicação instalada.
         * A versão é atualizada após cada update de versão.
         */
        private SmartDispatcherTimer _timer;
        private Version _updatedVersion = Assembly.GetExecutingAssembly().GetName().Version;
        /// <summary>
        /// This field is never reassigned, so it always reflects the running build, while
        /// _updatedVersion moves ahead after an update.
        /// </summary>
        private Version _currentVersion = Assembly.GetExecutingAssembly().GetName().Version;

        public RealTimeInfoService(ITerminalREP terminalREP, IPropertiesHelper propertiesHelper, IAppRestartService appRestartService)
        {
            _terminalREP = terminalREP;
            _propertiesHelper = propertiesHelper;
            _appRestartService = appRestartService;
        }

        /// <summary>
        /// Runs on each tick, and the interval it sets decides when the next tick happens.
        /// </summary>
        private async Task PerformAsync()
        {
            var response = await _terminalREP.CheckRealTimeInfoAsync(_currentVersion.ToString(), _updatedVersion.ToString());
            
            if (response.Error != null)
            {
                // Kill runs before the restart so that no further tick fires with an expired
                // session.
                var unauthorized = response.Error as UnauthorizedAccessException;
                if (unauthorized != null)
                {
                    log.Warn(response.Error);
                    Kill();
                    _appRestartService.RestartToLogin(AppRestartService.SessionExpiredMessageKey);
                }
                else
                {
                    log.Error(response.Error);
                    // schedules a new call
                    if (_timer != null)
                    {
                        // The _timer null check is needed because Kill may already have cleared
                        // the timer.
                        _timer.Interval = TimeSpan.FromMinutes(1);
                    }
                }
            }
            else
            {
                var remoteVersion = new Version(response.Response.RemoteVersion);
                // An update runs only when the remote version differs from both versions. For
                // example, with current 1.2.0 and remote 1.3.0, the update applies and sets
                // _updatedVersion to 1.3.0. Later replies of 1.3.0 then match _updatedVersion and
                // are ignored until the app restarts.
                if (!remoteVersion.Equals(_currentVersion) && !remoteVersion.Equals(_updatedVersion))
                {
                    log.Info($"Atualização encontrada. Versão atual: {_currentVersion}. Versão de atualização: {remoteVersion}");
                    // The URL is the AutoUpdateURL, then the template's application directory,
                    // then "/" and the remote version, with no separator added after
                    // AutoUpdateURL.
                    var updateURL = $"{response.Response.AutoUpdateURL}{TemplateHelper.GetTemplate().GetApplicationDirectory()}/{remoteVersion.ToString()}";
                    try
                    {
                        // Update failures are only logged. The rest of the reply, including the
                        // log request and the interval, is still processed.
                        await UpdateApplication(updateURL, remoteVersion);
                    }
                    catch (Exception e)
                    {
                        log.Error("Erro ao atualizar para a versão " + remoteVersion, e);
                    }
                }
                // SendFile is async void, so the upload is not awaited and its errors never reach
                // this method.
                if (response.Response.IsLogRequested) SendFile();

                // schedules a new call given by the response
                if (_timer != null)
                {
                    // RequestInterval is in milliseconds, so a value of 60000 gives a one-minute
                    // interval.
                    _timer.Interval = TimeSpan.FromMilliseconds(response.Response.RequestInterval);
                }
            }
        }

        /// <summary>
        /// Copies app.log to app.log.save, uploads the copy, then deletes it. Any copy, upload or
        /// delete error is logged instead of thrown.
        /// </summary>
        private async void SendFile()
        {
            string oldLogFilePath = Path.Combine(logDir, logFileName);
            if (File.Exists(oldLogFilePath))
            {
                try
                {
                    string logFilePath = Path.Combine(logDir, logFileName + ".save");
                    // Overwrite is true, so a .save copy left by an earlier failed upload is
                    // replaced rather than causing an error.
                    File.Copy(oldLogFilePath, logFilePath, true);


                    if (File.Exists(logFilePath))
                    {
                        await _logREP.SendFileAsync(logFilePath, _propertiesHelper.Token);
                        File.Delete(logFilePath);                        
                    }
                }
                catch (Exception e)
                {
                    log.Fatal("Erro ao realizar copia, envio ou remoção do arquivo app.log.save", e);
                }


            }
        }

        /// <summary>
        /// Exceptions from Squirrel are not caught here. They propagate to the catch block in
        /// PerformAsync.
        /// </summary>
        private async Task UpdateApplication(string updateURL, Version remoteVersion)
        {
            log.Info("Iniciando atualização");
            
            using (var upd = new UpdateManager(updateURL, null, null, null))
            {
                var result = await upd.CheckForUpdate();

                // The release that Squirrel finds must exactly match the version the server
                // advertised, or nothing is downloaded.
                if (result != null && result.FutureReleaseEntry.Version.Version == remoteVersion)
                {
                    foreach (var release in result.ReleasesToApply)
                    {
                        log.Info($"\tVersão: {release.Version}, Delta: {release.IsDelta.ToString()}, Tamanho: {release.Filesize}");
                    }

                    // se o arquivo é menor deleta os outros
                    if (remoteVersion < _currentVersion)
                    {
                        log.Info($"Downgrade: limpando pacotes antigos da pasta packages...");
                        // deleta os pacotes da pasta de update
                        foreach (var d in Directory.GetFiles(Path.Combine(upd.RootAppDirectory, "packages"), "*.nupkg"))
                        {
                            File.Delete(d);
                        }
                    }

                    log.Info("Baixando arquivos... " + remoteVersion);
                    await upd.DownloadReleases(result.ReleasesToApply);

                    log.Info("Atualizando para " + remoteVersion);
                    await upd.ApplyReleases(result, OnApplyProgress);
                    // The new version is applied on disk, but this process keeps running the old
                    // code. The message is sent so that listeners can react to the new version.
                    _updatedVersion = remoteVersion;
                    log.Info("Atualização efetuada com sucesso. Nova versão: " + _updatedVersion);
                    Messenger.Default.Send(new Helper.Messages.NewAvailableVersionMessage());
                }
                else
                {
                    log.Warn("Versão a atualizar não encontrada no servidor, mantendo versão atual.");
                }
            }
        }
        /// <summary>
        /// Run is async void, so callers cannot await the first check or see its exceptions. After
        /// Kill, calling it again builds a new timer.
        /// </summary>
        public async void Run()
        {
            if (_timer == null)
            {
                _timer = new SmartDispatcherTimer
                {
                    Interval = TimeSpan.FromMinutes(1),
                    IsReentrant = false,
                    TickTask = PerformAsync
                };
                _timer.Start();
            }

            // This runs the first check immediately, even when the timer already existed, instead
            // of waiting a full minute.
            await _timer.RunTickTaskAsync();
        }
        public void Kill()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
        }
        /// <summary>
        /// Progress callback passed to ApplyReleases. It only writes each reported percentage to
        /// the log.
        /// </summary>
        void OnApplyProgress(int progress)
        {
            log.Info($"Atualização em andamento: {progress}%");
        }
    }
}
