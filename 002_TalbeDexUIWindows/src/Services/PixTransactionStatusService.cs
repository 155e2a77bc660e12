/*
 * Polls the status of a single Pix transaction on a timer and reports the outcome through the
 * supplied feedback object. PollPixTransactionStatus stores the transaction id and feedback
 * target, resets the counters and starts a SmartDispatcherTimer whose tick runs
 * CheckPixTransactionStatus. Each check fetches an access token and then the transaction. Polling
 * stops on a final status, after repeated HTTP 404 responses, or after repeated other errors. The
 * timer, transaction id, counters and in-progress flag are instance state shared by every tick.
 */
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Threading;
using log4net;
using System;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Services
{
    public class PixTransactionStatusService : IPixTransactionStatusService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Both limits are compared with &gt;=, so polling stops on the third counted failure of
        /// each kind.
        /// </summary>
        private static readonly int maxErrorsToContinuePolling = 3;
        private static readonly int maxNotFoundToContinuePolling = 3;
        private static readonly int defaultintervalInSeconds = 30;

        /// <summary>
        /// Set while a check is running so that an overlapping tick returns at once instead of
        /// issuing a second request.
        /// </summary>
        private bool checkingTransaction = false;
        private SmartDispatcherTimer _timer;
        private string _transactionId;
        private IShowPixTransactionFeedback _showPixTransactionFeedback;

        private int _errorCount;
        private int _notFoundCount;
        /// <summary>
        /// Read only when the timer is created in StartTimer, so a change takes effect on the next
        /// poll that builds a new timer.
        /// </summary>
        private int _intervalInSeconds = defaultintervalInSeconds;

        private readonly IPixServiceREP _pixServiceREP;
        private readonly IUserREP _userREP;

        public PixTransactionStatusService(IPixServiceREP pixServiceREP, IUserREP userREP)
        {
            _pixServiceREP = pixServiceREP;
            _userREP = userREP;
        }

        public int IntervalInSeconds
        {
            get { return _intervalInSeconds; }
            set { _intervalInSeconds = value; }
        }

        /// <summary>
        /// Nothing is awaited here. If a timer already exists, StartTimer keeps it, so later ticks
        /// check the new id with the old interval.
        /// </summary>
        public async Task PollPixTransactionStatus(string id, IShowPixTransactionFeedback showPixTransactionFeedback)
        {
            _transactionId = id;
            _showPixTransactionFeedback = showPixTransactionFeedback;
            checkingTransaction = false;

            _errorCount = 0;
            _notFoundCount = 0;

            StartTimer();
        }

        public async Task StopPollPixTransactionStatus()
        {
            StopTimer();
        }

        /// <summary>
        /// Turns the repository's response into either a token or an exception, so callers only
        /// need to handle exceptions.
        /// </summary>
        private async Task<string> GetAccessTokenAsync()
        {
            RequestResponse<UserAccessTokenMOD> getAccessTokenResponse = await _userREP.GetAccessTokenAsync();
            if (getAccessTokenResponse.Error != null)
            {
                throw getAccessTokenResponse.Error;
            }
            if (getAccessTokenResponse.Response == null)
            {
                throw new Exception($"GetAccessTokenAsync response = null");
            }
            return getAccessTokenResponse.Response.AccessToken;
        }

        private async Task<PixTransactionMOD> GetPixTransactionAsync(string accessToken)
        {
            // The response is logged before its Error is checked, so a failed call is logged with
            // an empty response.
            RequestResponse<PixTransactionMOD> pixTransactionResponse = await _pixServiceREP.GetPixTransactionAsync(accessToken, _transactionId);
            log.Info($"{nameof(GetPixTransactionAsync)}{pixTransactionResponse.Response}");

            if (pixTransactionResponse.Error != null)
            {
                throw pixTransactionResponse.Error;
            }
            if (pixTransactionResponse.Response == null)
            {
                throw new Exception($"GetPixTransactionAsync[transactionId={_transactionId}] = null");
            }
            return pixTransactionResponse.Response;
        }

        private async Task<PixTransactionMOD> GetCurrentPixTransactionAsync()
        {
            string accessToken = await GetAccessTokenAsync();
            return await GetPixTransactionAsync(accessToken);
        }

        /// <summary>
        /// Runs on each timer tick. Every failure, including a failure to get the token, goes to
        /// the catch block, where it is counted as either not-found or error.
        /// </summary>
        public async Task CheckPixTransactionStatus()
        {
            if (checkingTransaction)
            {
                return;
            }

            checkingTransaction = true;

            log.Info("Checando transação pix: " + _transactionId);

            try
            {
                PixTransactionMOD currentPixTransaction = await GetCurrentPixTransactionAsync();
                // A success clears only the error count. Not-found counts keep adding up across
                // successes.
                _errorCount = 0;

                // A non-final status does nothing, and the timer keeps polling.
                if (currentPixTransaction.IsStatusFinal)
                {
                    log.Info("Transação pix com status final: " + _transactionId + " " + currentPixTransaction.Status);
                    StopTimer();
                    await _showPixTransactionFeedback.ShowPixTransactionFinalStatusFeedback(currentPixTransaction, null);
                }
            }
            catch (Exception e)
            {
                log.Error("CheckPixTransactionStatus error", e);

                // A 404 is recognised only when the innermost exception is a WebException that
                // carries an HttpWebResponse. Any other failure falls through to the generic error
                // count.
                var webException = e.GetBaseException() as WebException;
                var webResponse = webException?.Response as HttpWebResponse;
                if (webResponse != null)
                {
                    if (HttpStatusCode.NotFound.Equals(webResponse.StatusCode))
                    {
                        _notFoundCount++;

                        log.Info("Transação não criada ainda: " + _transactionId );

                        // With the limit of 3, the first and second 404 just return, and the third
                        // stops the timer and shows the not-started feedback.
                        if (_notFoundCount >= maxNotFoundToContinuePolling)
                        {
                            log.Info($"Venda pix não iniciada no navegador, polling encerrado: " + _transactionId);
                            StopTimer();
                            await _showPixTransactionFeedback.ShowPixTransactionNotStartedFeedback();
                            return;
                        }

                        return;
                    }
                }

                // This counts consecutive non-404 failures, because each success resets it. For
                // example, error, success, error, error leaves the count at 2 and polling
                // continues.
                _errorCount++;

                if (_errorCount >= maxErrorsToContinuePolling)
                {
                    StopTimer();
                    // The feedback receives a null transaction and the exception, which
                    // distinguishes this case from a final-status result.
                    await _showPixTransactionFeedback.ShowPixTransactionFinalStatusFeedback(null, e);
                }
            }
            finally
            {
                // Always clears the flag, even after an early return, so later ticks can run.
                checkingTransaction = false;
            }
        }

        private void StartTimer()
        {
            // A second call while a timer exists creates no extra timer.
            if (_timer == null)
            {
                _timer = new SmartDispatcherTimer
                {
                    Interval = TimeSpan.FromSeconds(_intervalInSeconds),
                    IsReentrant = false,
                    TickTask = CheckPixTransactionStatus
                };
                _timer.Start();
            }
        }

        private void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
                // Nulling the field lets the next StartTimer build a fresh timer with the current
                // interval.
                _timer = null;
            }
        }
    }
}
