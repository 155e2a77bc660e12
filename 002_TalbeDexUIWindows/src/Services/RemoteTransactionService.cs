using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Messages;
using TalbeDex.UI.Windows.Navigation;
using TalbeDex.UI.Windows.Threading;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using TalbeDex.UI.Windows.ViewModel.Modules.Main;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using GalaSoft.MvvmLight.Messaging;
using log4net;
using CommonServiceLocator;
using System;
using System.Linq;
using System.Net;
using System.Windows;

namespace TalbeDex.UI.Windows.Services
{
    /// <summary>
    /// Resolve transacoes pendentes vindas de mensagens NewRemoteTransactionMessage.
    ///
    /// Se esta maquina estiver ocupada, a transacao continua no buffer e um
    /// timer tenta resolve-la depois. Falhas sao retentadas com espera
    /// crescente; apos <see cref="MaxAttempts"/> tentativas a transacao e
    /// descartada do buffer e o operador e avisado.
    /// </summary>
    public class RemoteTransactionService : IRemoteTransactionService
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Intervalo da varredura do buffer enquanto ha itens pendentes e base
        /// da espera entre tentativas. Buffer vazio = timer para.
        /// </summary>
        private static readonly TimeSpan BaseRetryDelay = TimeSpan.FromSeconds(10);

        private const int MaxAttempts = 5;

        private bool processingTransaction;
        private bool resolvingRemoteTransaction;
        private SmartDispatcherTimer _timer;
        private RemoteTransactionDataDTO _remoteTransaction;

        private readonly IRemoteTransactionREP _transactionREP;
        private readonly INavigationService _navigationService;
        private readonly IRemoteTransactionBuffer _remoteTransactionBuffer;
        private readonly IPropertiesHelper _propertiesHelper;
        private readonly IAppRestartService _appRestartService;

        public RemoteTransactionService(IRemoteTransactionREP transactionREP, INavigationService navigationService, IRemoteTransactionBuffer remoteTransactionBuffer, IPropertiesHelper propertiesHelper, IAppRestartService appRestartService)
        {
            _transactionREP = transactionREP;
            _navigationService = navigationService;
            _remoteTransactionBuffer = remoteTransactionBuffer;
            _propertiesHelper = propertiesHelper;
            _appRestartService = appRestartService;

            // These flags track the local sale and feed IsBusy, which holds back remote requests
            // until EndTransactionMessage arrives.
            Messenger.Default.Register<BeginTransactionMessage>(this, message => { processingTransaction = true; });
            Messenger.Default.Register<EndTransactionMessage>(this, message => { processingTransaction = false; });

            Messenger.Default.Register<NewRemoteTransactionMessage>(this, message => { OnNewRemoteTransaction(message.TransactionData); });
        }

        /// <summary>
        /// True enquanto esta maquina esta ocupada com uma transacao - a propria
        /// ou uma remota ja em andamento. Nesses casos a transacao pendente
        /// continua no buffer e sera retentada depois.
        /// </summary>
        private bool IsBusy => processingTransaction || resolvingRemoteTransaction;

        private MainVM MainVM => (MainVM)ServiceLocator.Current.GetInstance<INavigationFrame>();

        private async void OnNewRemoteTransaction(RemoteTransactionDataDTO transaction)
        {
            // Ha uma transacao em andamento (ou outra remota sendo resolvida).
            // Nao processe para nao interromper a transacao atual. Liga o timer,
            // de forma que, quando a venda em andamento for resolvida, as
            // transacoes pendentes do buffer sejam resolvidas sem que seja
            // preciso enviar nova mensagem.
            if (IsBusy)
            {
                // While busy, no attempt is counted. The request waits in the buffer for the timer
                // sweep.
                StartTimer();
                return;
            }

            try
            {
                await ProcessRemoteTransaction(transaction);
            }
            catch (UnauthorizedAccessException err)
            {
                HandleInvalidSession(err);
            }
            catch (Exception err) when (IsNotFound(err))
            {
                DiscardNotFound(transaction, err);
            }
            catch (Exception err)
            {
                RegisterFailure(transaction, err);
            }
        }

        /// <summary>
        /// Resolve uma transacao: se tem terminal definido, resolve pela conta
        /// correta; senao apenas avisa o operador e a remove do buffer.
        /// Excecoes sobem para o chamador decidir a politica.
        /// </summary>
        private async System.Threading.Tasks.Task ProcessRemoteTransaction(RemoteTransactionDataDTO transaction)
        {
            // The current transaction is kept after processing so a later tray balloon click acts
            // on it.
            _remoteTransaction = transaction;
            resolvingRemoteTransaction = true;

            try
            {
                // A transaction with no terminal is only announced and removed. It never reaches
                // account switching or the sale screen.
                if (_remoteTransaction.TerminalId == null)
                {
                    ResolveLocally();
                    return;
                }

                await ResolveRemoteTransaction();
            }
            finally
            {
                // The flag is cleared even when an exception escapes. Otherwise IsBusy would stay
                // true and every later request would only restart the timer.
                resolvingRemoteTransaction = false;
            }

            // Avisa o operador pelo tray e remove a transacao do buffer.
            void ResolveLocally()
            {
                Messenger.Default.Send(new TaskBarMessage
                {
                    Title = TranslationHelper.GetUIString("NewRemoteTransaction"),
                    Message = _remoteTransaction.Message
                });

                _remoteTransactionBuffer.Delete(_remoteTransaction.MessageId);
            }
        }

        /// <summary>
        /// Usuario clicou na notificacao do balao do tray. Se a transacao e de outra
        /// maquina troca de conta e guarda o endereco na propria chave; so resolve
        /// de fato quando e desta maquina. Se ha outra transacao em andamento, o
        /// operador e avisado.
        /// </summary>
        public async void OnTrayBalloonTipClick(object sender, EventArgs e)
        {
            // There is nothing to act on until a remote transaction has been received.
            if (_remoteTransaction == null) return;

            if (IsBusy)
            {
                log.Info("Transacao remota nao iniciada, pois ha outra transacao em andamento");
                log.Info("RemoteTransactionId = " + _remoteTransaction.TransactionId);
                MessageBox.Show(TranslationHelper.GetUIString(MessagesEnum.RemoteTransactionErrorOngoingTransaction));
                return;
            }

            // The flag is set before the await so that messages arriving meanwhile see the machine
            // as busy and stay in the buffer.
            resolvingRemoteTransaction = true;

            try
            {
                await ResolveRemoteTransaction(true);
            }
            catch (UnauthorizedAccessException err)
            {
                HandleInvalidSession(err);
            }
            catch (Exception err)
            {
                log.Error(err);
            }
            finally
            {
                resolvingRemoteTransaction = false;
            }
        }

        private async System.Threading.Tasks.Task ResolveRemoteTransaction(bool isFromNotification = false)
        {
            // Transacao de outra maquina: troca de conta e guarda o endereco na
            // propria chave; a partir dai so processa quando for desta maquina.
            if (!_propertiesHelper.TerminalId.Equals(_remoteTransaction.SenderTerminalId))
            {
                if (isFromNotification)
                {
                    // When the click comes from the notification, the sender is copied into
                    // TerminalId and saved. The buffered entry then takes the resolve path on
                    // later sweeps instead of the announce-only path.
                    _remoteTransaction.TerminalId = _remoteTransaction.SenderTerminalId;
                    _remoteTransactionBuffer.SaveOrUpdate(_remoteTransaction);
                }

                await SigninToAnotherAccount();
            }
            else
            {
                await StartRemoteTransaction();
            }
        }

        /// <summary>
        /// Busca a transacao, abre a janela da aplicacao e navega para a nova
        /// venda com ela preenchida; depois a remove do buffer.
        /// </summary>
        private async System.Threading.Tasks.Task StartRemoteTransaction()
        {
            var dto = await _transactionREP.GetTransactionAsync(_remoteTransaction.TransactionId);
            // If the repository returns some other type, transaction is null and the sale screen
            // receives no remote data.
            var transaction = dto as RemoteTransactionMOD;

            // The application window is brought up before navigating, so the new-sale screen is
            // visible to the operator.
            Messenger.Default.Send(new NotificationMessage<NotificationMessageEnum>(NotificationMessageEnum.OPEN_APPLICATION_WINDOW, null));

            await _navigationService.NavigateToAsync<NewSaleVM>(new NewSaleNavigationDTO
            {
                RemoteTransaction = transaction,
                TransactionType = NewSaleNavigationDTO.TransactionTypeEnum.RemoteTransaction
            });

            // The entry is removed only after navigation completes. If the fetch or navigation
            // throws, it stays in the buffer and goes through the retry policy.
            _remoteTransactionBuffer.Delete(_remoteTransaction.MessageId);
        }

        /// <summary>
        /// Descarta a transacao sem registrar falha nem reenviar: ela nao sera
        /// encontrada numa proxima tentativa.
        /// </summary>
        private void DiscardNotFound(RemoteTransactionDataDTO transaction, Exception err)
        {
            log.Error(err);
            log.Info("Transação não encontrada: " + transaction.TransactionId + ". Excluindo do buffer...");

            // A 404 removes the transaction without counting an attempt or restarting the timer.
            _remoteTransactionBuffer.Delete(transaction.MessageId);
        }

        /// <summary>
        /// Registra a falha e agenda nova tentativa com espera crescente. Ao
        /// atingir <see cref="MaxAttempts"/> tentativas, descarta a transacao e
        /// avisa o operador.
        /// </summary>
        private void RegisterFailure(RemoteTransactionDataDTO transaction, Exception err)
        {
            log.Error(err);
            // The counter goes up before the limit check, so it is the fifth failure that discards
            // the transaction, not a sixth.
            transaction.Attempts++;

            if (transaction.Attempts >= MaxAttempts)
            {
                log.Error("Transação remota " + transaction.TransactionId + " descartada após " + transaction.Attempts + " tentativas");

                _remoteTransactionBuffer.Delete(transaction.MessageId);
                // Clearing this means a later tray click on the discarded transaction returns at
                // the null check.
                _remoteTransaction = null;

                Messenger.Default.Send(new TaskBarMessage
                {
                    Title = TranslationHelper.GetUIString(MessagesEnum.RemoteTransactionDiscarded),
                    Message = transaction.Message + "\n" + TranslationHelper.GetUIString(MessagesEnum.RemoteTransactionErrorTryAgain)
                });
                return;
            }

            // Each failure doubles the wait, which is 10 s × 2^(Attempts−1): 10 s, 20 s, 40 s,
            // then 80 s after the fourth failure. The fifth failure discards the transaction
            // before this point, so the shift stays at 3 or below and cannot overflow.
            var delay = TimeSpan.FromTicks(BaseRetryDelay.Ticks * (1L << (transaction.Attempts - 1)));
            transaction.NextAttemptAt = DateTime.UtcNow + delay;

            log.Info("Transação remota " + transaction.TransactionId + ": tentativa " + transaction.Attempts + " falhou. Nova tentativa em " + delay.TotalSeconds + "s");

            _remoteTransactionBuffer.SaveOrUpdate(transaction);
            StartTimer();
        }

        private void HandleInvalidSession(UnauthorizedAccessException err)
        {
            log.Warn(err);
            StopTimer();

            // Sessao invalida: reinicia o app para a tela de login.
            _appRestartService.RestartToLogin(AppRestartService.SessionExpiredMessageKey);
        }

        /// <summary>
        /// A API respondeu 404: a transacao nao sera achada numa proxima
        /// tentativa, entao e descartada.
        /// </summary>
        private static bool IsNotFound(Exception err)
        {
            var webException = err.GetBaseException() as WebException;
            var response = webException?.Response as HttpWebResponse;
            // GetBaseException unwraps wrapping exceptions to reach the WebException. Any other
            // exception type, or one without an HTTP response, is treated as an ordinary failure.
            return response != null && HttpStatusCode.NotFound.Equals(response.StatusCode);
        }

        /// <summary>
        /// True se a transacao nao tem horario de nova tentativa ou se ele ja chegou.
        /// </summary>
        private static bool IsDue(RemoteTransactionDataDTO transaction)
        {
            if (transaction.NextAttemptAt.HasValue)
                return transaction.NextAttemptAt.Value.ToUniversalTime() <= DateTime.UtcNow;

            return true;
        }

        /// <summary>
        /// Guarda o e-mail da conta que enviou a transacao como ultimo login e
        /// faz logout, para que o operador entre nessa conta.
        /// </summary>
        private async System.Threading.Tasks.Task SigninToAnotherAccount()
        {
            // The sender's e-mail is stored before logout so the login screen is prefilled with
            // the account to switch to.
            _propertiesHelper.LastLogin = _remoteTransaction.SenderEmail;

            await MainVM.LogOut();
        }

        /// <summary>
        /// Varredura do timer: processa apenas as transacoes cujo horario de
        /// nova tentativa chegou; as demais ficam no buffer.
        /// </summary>
        public async System.Threading.Tasks.Task ResolvePendingRemoteTransactions()
        {
            if (IsBusy)
            {
                StartTimer();
                return;
            }

            // Materializa a lista: ProcessRemoteTransaction altera o buffer
            // (Delete/SaveOrUpdate) durante a iteracao.
            var transactions = _remoteTransactionBuffer.GetList().ToList();

            // The list is in buffer order. Entries whose retry time has not arrived are skipped
            // without affecting the others.
            foreach (var transaction in transactions)
            {
                if (!IsDue(transaction))
                    continue;

                try
                {
                    await ProcessRemoteTransaction(transaction);
                }
                catch (UnauthorizedAccessException err)
                {
                    HandleInvalidSession(err);
                    // After a session restart nothing else in the list is processed, because
                    // HandleInvalidSession has already stopped the timer.
                    return;
                }
                catch (Exception err) when (IsNotFound(err))
                {
                    DiscardNotFound(transaction, err);
                }
                catch (Exception err)
                {
                    RegisterFailure(transaction, err);
                    break; // as demais ficam para a proxima varredura
                }
            }

            // The buffer is read again because the loop has deleted or updated entries. The timer
            // runs only while something is still pending.
            if (_remoteTransactionBuffer.GetList().Count > 0)
                StartTimer();
            else
                StopTimer();
        }

        private void StartTimer()
        {
            // Only one timer exists at a time, so calling this repeatedly is harmless. The tick
            // interval is fixed at BaseRetryDelay, so a retry actually runs on the first tick
            // after NextAttemptAt, which can be up to 10 s late.
            if (_timer == null)
            {
                _timer = new SmartDispatcherTimer
                {
                    Interval = BaseRetryDelay,
                    IsReentrant = false,
                    TickTask = ResolvePendingRemoteTransactions
                };

                _timer.Start();
            }
        }

        private void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
                // Clearing the reference lets the next StartTimer create and start a fresh timer.
                // Without it, a stopped timer would block any restart.
                _timer = null;
            }
        }
    }
}
