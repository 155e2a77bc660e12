using System;
using System.Reflection;
using System.Threading;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using log4net;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Messages;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace TalbeDex.UI.Windows.Services
{
    /// <summary>
    /// Restarts to the login screen when the session expires, deferring the restart until a running
    /// sale ends.
    /// </summary>
    public class AppRestartService : IAppRestartService
    {
        public static readonly string SessionExpiredMessageKey = MessagesEnum.SessionExpired.ToString();

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IPropertiesHelper _propertiesHelper;
        private readonly Action<string> _restart;
        /// <summary>
        /// An int, not a bool, so Interlocked.Exchange can be used. Once set to 1 it is never
        /// reset, so this instance restarts at most once.
        /// </summary>
        private int _restartRequested;
        private bool _processingTransaction;
        private string _deferredMessageKey;
        /// <summary>
        /// Guards the sale flag and the deferred key, which the sale's end and a worker thread share.
        /// </summary>
        private readonly object _deferLock = new object();

        /// <summary>
        /// The container builds the service through this constructor; the other one accepts a
        /// different restart action.
        /// </summary>
        [PreferredConstructor]
        public AppRestartService(IPropertiesHelper propertiesHelper)
            : this(propertiesHelper, RestartOnUiThread)
        {
        }

        public AppRestartService(IPropertiesHelper propertiesHelper, Action<string> restart)
        {
            _propertiesHelper = propertiesHelper;
            _restart = restart;

            // The flag depends on every BeginTransactionMessage being followed by an
            // EndTransactionMessage, otherwise a deferred restart never runs.
            Messenger.Default.Register<BeginTransactionMessage>(this, message => _processingTransaction = true);
            Messenger.Default.Register<EndTransactionMessage>(this, message =>
            {
                lock (_deferLock)
                {
                    _processingTransaction = false;

                    //A sessao expirou no meio da venda. Reinicia agora, com a venda ja concluida
                    //e o resultado ainda exibido no popup que esta aberto.
                    if(_deferredMessageKey != null)
                    {
                        var messageKey = _deferredMessageKey;
                        _deferredMessageKey = null;
                        log.Info("Venda finalizada. Executando reinicio adiado por sessao invalida.");
                        Restart(messageKey);
                    }
                }
            });
        }

        public void RestartToLogin(string messageKey)
        {
            //Sem usuario logado, nao ha o que reiniciar (ex.: 401 de uma tela de login)
            if (string.IsNullOrEmpty(_propertiesHelper.Token))
            {
                log.Info("Reinicio por sessao invalida ignorado: nenhum usuario logado.");
                return;
            }

            //Reiniciar no meio de uma venda interrompe o fechamento da transacao.
            //Adia o reinicio para o fim da venda.
            lock (_deferLock)
            {
                if(_processingTransaction)
                {
                    log.Info("Sessao invalida durante uma venda. Reinicio adiado para o fim da venda.");
                    // Only the latest message key is kept if the session expires again during the same
                    // sale.
                    _deferredMessageKey = messageKey;
                    return;
                }
            }

            Restart(messageKey);
        }

        private void Restart(string messageKey)
        {
            // Only the first caller gets past this check, even when several threads ask for a
            // restart at once.
            if(Interlocked.Exchange(ref _restartRequested, 1) == 1)
            {
                return;
            }

            _restart(messageKey);
        }

        private static void RestartOnUiThread(string messageKey)
        {
            // The dialog and the restart are queued to the UI thread, and the caller returns
            // without waiting for them.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                MessageBox.Show(TranslationHelper.GetUIString(messageKey),
                    TranslationHelper.GetUIString(MessagesEnum.SessionExpiredTitle),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                ((App)Application.Current).Restart(true);
            }));
        }
    }
}
