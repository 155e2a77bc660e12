/*
 * Drives an interactive card-payment session through the _clisitef client and bridges it to a UI
 * thread that answers prompts. Each public operation (approve, cancel, reprint, admin tools) takes
 * _syncRoot, resets the shared per-operation state and runs ExecuteWorkflow. ExecuteWorkflow
 * repeatedly asks the client for the next command, parses the returned buffer into
 * CommunicationData and _transactionOutDTO, and either answers automatically or reports the prompt
 * and blocks on Monitor.Wait. The UI thread answers through the Notify methods, which set
 * ReturnValue or Continua and then release that wait. When the workflow ends with 0, the operation
 * builds a TransactionResult and, where it applies, waits for print confirmation before
 * finalizing.
 */
using TalbeDex.Integrator.Core;
using TalbeDex.Integrator.Core.Attributes;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.Core.Helper;
using TalbeDex.Integrator.Exceptions;
using TalbeDex.Integrator.Vbi;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using CoreHelper = TalbeDex.Integrator.Core.Helper;
using System.Text.RegularExpressions;
using System.Globalization;

namespace TalbeDex.Integrator.DalsaTra
{
    /// <summary>
    /// One instance holds the state of one operation at a time, so two threads are involved: the
    /// caller running a public operation, and the UI thread calling the Notify methods while the
    /// caller is blocked.
    /// </summary>
    public class SitefIntegrator : IIntegrator
    {
        /// <summary>
        /// Held for the whole of each public operation so that two operations never share
        /// _transaction, _transactionOutDTO or _error at once.
        /// </summary>
        private readonly object _syncRoot = new object();
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IMonitor Monitor;
        /// <summary>
        /// Gathers output fields during the workflow, partly by reflection in TreatBufferInfo. It
        /// is replaced at the start of each operation.
        /// </summary>
        private TransactionOutDTO _transactionOutDTO;
        private TransactionData _transaction;
        /// <summary>
        /// Cleared at the start of ExecuteWorkflow and set by any failure inside it or by a print
        /// failure. When it is non-null, ApproveTransaction returns an error result even if the
        /// workflow returned 0.
        /// </summary>
        private IntegratorException _error;
        /// <summary>
        /// The answer last supplied by the UI thread. Its runtime type matters: WaitDataEntry casts
        /// it to int for the option menu, and the print checks compare it to the string "1".
        /// </summary>
        public Object ReturnValue { get; set; }

        /// <summary>
        /// The flag sent with each continuation call. 0 continues, -1 (set by AbortTransaction or
        /// after an exception) stops the session, and 1 (set by NotifyGoBack) goes back.
        /// ExecuteWorkflow resets it to 0 after every call.
        /// </summary>
        public int Continua { get; set; }
        /// <summary>
        /// Card details given through NotifyCardData are kept here. AutomaticChoices later uses
        /// them to answer the expiry and security-code prompts without asking the user again.
        /// </summary>
        public String CardExpirationDate { get; set; }
        public String CardCVV { get; set; }
        /// <summary>
        /// AdminTools sets this to true. WaitDataEntry clears it when the chosen admin option is a
        /// reprint, and that skips the print confirmation step.
        /// </summary>
        public Boolean ConfirmationRequired { get; set; }
        /// <summary>
        /// Starts as Chip in ApproveTransaction. AutomaticChoices switches it to Typed when a card
        /// number is requested, or to MagStripe on a security-code or last-four prompt unless it is
        /// already Typed.
        /// </summary>
        public TransactionMethodEnum TransactionMethod { get; set; }

        private ICliSiTef _clisitef;
        private InitData _initData;

        /// <summary>
        /// Both dependencies may be passed in; when they are null, the concrete client wrapper and
        /// a MonitorHelper bound to this instance are used.
        /// </summary>
        public SitefIntegrator(ICliSiTef clisitef = null, IMonitor monitor = null)
        {
            if (clisitef == null)
                _clisitef = new CliSiTefWrapper();
            else
                _clisitef = clisitef;

            if (monitor == null)
            {
                Monitor = new MonitorHelper(this);
            }
            else
            {
                Monitor = monitor;
            }
        }

        /// <summary>
        /// Runs a sale. The workflow function comes from the transaction's card type, or is Menu
        /// for menu sales. On success the caller waits for print confirmation, then confirms the
        /// transaction, or reverses it if printing failed.
        /// </summary>
        public IntegratorResult ApproveTransaction(TransactionData transaction, IReportProgress reporter)
        {
            lock (_syncRoot)
            {
                log.Info("Acquirer " + transaction.Acquirer);
                log.Info("CardNetwork " + transaction.CardNetwork);
                log.Info("CardType " + transaction.CardType);

                _transaction = transaction;
                _transactionOutDTO = new TransactionOutDTO();
                _transactionOutDTO.Date = transaction.Date.Value;
                // The amount sent to the client uses two decimals and the Brazilian culture, e.g.
                // 12.5 becomes "12,50". The stored Ammount instead uses the current culture's
                // default formatting.
                String value = transaction.Value.ToString("0.00", CultureInfo.CreateSpecificCulture("pt-BR"));
                _transactionOutDTO.Ammount = transaction.Value.ToString();

                TransactionMethod = TransactionMethodEnum.Chip;

                SitefIntegratorFunctionEnum funcao;
                if (transaction.IsMenuSale)
                {
                    funcao = SitefIntegratorFunctionEnum.Menu;
                }
                else
                {
                    // The card type's SitefCardTypeOptionsAttribute supplies the function code.
                    // AutomaticMenuChoices uses the same attribute for payment-mean matching.
                    var cardTypeOptions = transaction.CardType.GetAttribute<SitefCardTypeOptionsAttribute>();
                    funcao = cardTypeOptions.function;
                }

                var result = ExecuteWorkflow(reporter, value, funcao);

                var transactionResult = new TransactionResult { ReferenceNumber = transaction.ReferenceNumber };
                // A result of 0 means the session finished successfully. Any other value skips
                // confirmation and goes straight into the result via addRetorno.
                if (result == 0)
                {
                    transactionResult = new TransactionResult(_transactionOutDTO, _transaction);
                    transactionResult.TransactionMethod = TransactionMethod.GetDescription();
                    reporter.ReportProgress(new IntegratorState { State = IntegratorStateEnum.AwaitingPrintConfirmation, Transaction = transactionResult });
                    // Blocks until the UI thread answers through a Notify method. A "1" (for
                    // example from NotifyConfirmation(false)) means the voucher did not print.
                    Monitor.Wait();
                    short operacao = (short)FinalizeEnum.Confirm;
                    if (ReturnValue.Equals("1"))
                    {
                        _error = new IntegratorPrintException(IntegratorResultEnum.ResultVoucherPrintError.ToString(), OperationStatusEnum.Error);
                        log.Warn(_error);
                        // A print failure turns the finalize call into a reversal, and the
                        // recorded _error makes the method return an error result, not a success.
                        operacao = (short)FinalizeEnum.Reverse;
                    }
                    _clisitef.FinalizaTransacaoSiTefInterativo(operacao, _transaction.ReferenceNumber, _transaction.GetFiscalDate(), null);
                }
                if (_error != null)
                {
                    return new IntegratorResult.Builder().addStatus(_error.Status).addMessage(_error.Message).addGatewayMessage(_error.GatewayMessage).addTransaction(transactionResult).build();
                }

                return new IntegratorResult.Builder().addRetorno(result, _transactionOutDTO.BufferHint).addTransaction(transactionResult).build();
            }
        }

        /// <summary>
        /// Starts the client function, retrying if it returns -1, then loops over continuation
        /// calls while the client reports Continue. It returns the client's last return code; 0 is
        /// treated as success by every caller.
        /// </summary>
        private int ExecuteWorkflow(IReportProgress reporter, String transactionValue, SitefIntegratorFunctionEnum funcao)
        {
            _error = null;
            int comando = 0;
            int tipoCampo = 0;
            short tamanhoMinimo = 0;
            short tamanhoMaximo = 0;
            // A single buffer serves both directions. The client writes prompt data into it, and
            // the automatic answer or the user's answer overwrites it before the next continuation
            // call.
            Byte[] buffer = new byte[20000];
            var communicationData = new CommunicationData(funcao);

            log.Info(BuildInitTransactionLog((int)funcao, transactionValue, _transaction.ReferenceNumber, _transaction.GetFiscalDate()));
            // Values from a -1 start are retried. On each failure the client is reconfigured with
            // the last InitData and the PIN pad is checked. The third consecutive -1 (counter 3 >
            // 2) records ResultUnableToInitializeSitefFunction and returns -1.
            int retorno = -1; //inicializa a variavel de controle do loop de coleta para iniciar a chamada do continua
            var contadorTratarPinPadMal = 0;
            do
            {
                retorno = _clisitef.IniciaFuncaoSiTefInterativo((int)funcao, transactionValue, _transaction.ReferenceNumber, _transaction.GetFiscalDate(), null, string.Empty, string.Empty);
                log.Info("retorno IniciaFuncaoSiTefInterativo = " + retorno);

                if (retorno == -1)
                {
                    contadorTratarPinPadMal++;
                    if (contadorTratarPinPadMal > 2)
                    {
                        _error = new IntegratorException(IntegratorResultEnum.ResultUnableToInitializeSitefFunction.ToString(), OperationStatusEnum.Error);
                        return retorno;
                    }

                    Configure(_initData);
                    VerifyPinPad();
                }
            } while (retorno == -1);
            // Any start code other than Continue ends the workflow at once and is passed to the
            // caller unchanged.
            if (retorno != (int)ReturnCodeEnum.Continue)
                return retorno;
            Continua = 0;

            // The first continuation call carries an empty buffer with Continua 0, which only
            // fetches the first command.
            log.Info(BuildSentDataLog(buffer));
            retorno = _clisitef.ContinuaFuncaoSiTefInterativo(ref comando, ref tipoCampo, ref tamanhoMinimo, ref tamanhoMaximo, buffer, buffer.Length, Continua);
            log.Info(BuildReceivedDataLog(retorno, comando, tipoCampo, buffer, tamanhoMinimo, tamanhoMaximo));

            while (retorno == (int)ReturnCodeEnum.Continue)
            {
                String bufferText = Encoding.ASCII.GetString(buffer);
                // The buffer is fixed-size, so the text is cut at the first NUL byte, e.g.
                // "VALOR\0\0..." becomes "VALOR".
                var bufferContent = bufferText.Split('\0')[0];
                try
                {
                    // The buffer is parsed first so that CommunicationData holds the current
                    // message and field type before TreatCommand decides how to answer.
                    TreatBufferInfo(tipoCampo, bufferContent, communicationData, tamanhoMinimo, tamanhoMaximo);
                    TreatCommand(_transaction, reporter, (CommandEnum)comando, buffer, communicationData);
                }
                catch (IntegratorException e)
                {
                    log.Warn(e);
                    Continua = -1;
                    _error = e;
                }
                catch (Exception e)
                {
                    log.Error(e);
                    Continua = -1;
                    // Unexpected exceptions, including reflection failures in TreatBufferInfo, are
                    // reported as ResultUnexpectedError while the original exception is logged.
                    _error = new IntegratorException(IntegratorResultEnum.ResultUnexpectedError.ToString(), OperationStatusEnum.Error);
                }

                // Shares the instance lock with AbortTransaction and NotifyGoBack. A Continua
                // value set by another thread is either sent by this call or survives the reset
                // and is sent by the next one.
                lock (this)
                {
                    // Only the logged copy is masked. The buffer sent to the client keeps the full
                    // data.
                    log.Info(BuildSentDataLog(MaskBuffer(buffer, communicationData.State)));
                    retorno = _clisitef.ContinuaFuncaoSiTefInterativo(ref comando, ref tipoCampo, ref tamanhoMinimo, ref tamanhoMaximo, buffer, buffer.Length, Continua);
                    log.Info(BuildReceivedDataLog(retorno, comando, tipoCampo, buffer, tamanhoMinimo, tamanhoMaximo));
                    Continua = 0;
                }

            }

            return retorno;
        }

        /// <summary>
        /// Runs a cancellation with a fixed value of "0"; the amount is expected to be answered
        /// through the TransactionValue-style prompts from the transaction's Value. A print failure
        /// only triggers one more report and wait, and the transaction is still confirmed.
        /// </summary>
        public IntegratorResult CancelTransaction(CancelTransactionData cancelTransaction, IReportProgress reporter)
        {
            lock (_syncRoot)
            {
                _transactionOutDTO = new TransactionOutDTO();
                _transactionOutDTO.Ammount = cancelTransaction.Value.ToString();
                _transactionOutDTO.Date = cancelTransaction.Date.Value;
                _transaction = cancelTransaction;

                var funcao = SitefIntegratorFunctionEnum.TransactionCancel;
                var result = ExecuteWorkflow(reporter, "0", funcao);
                TransactionResult transactionResult = new TransactionResult { ReferenceNumber = cancelTransaction.ReferenceNumber };
                if (result == 0)
                {
                    transactionResult = new TransactionResult(_transactionOutDTO, _transaction);
                    reporter.ReportProgress(new IntegratorState { State = IntegratorStateEnum.AwaitingPrintConfirmation, Transaction = transactionResult });
                    Monitor.Wait();
                    if (ReturnValue.Equals("1"))
                    {
                        reporter.ReportProgress(new IntegratorState { State = IntegratorStateEnum.OperationSuccessPrintFailed, Transaction = transactionResult });
                        Monitor.Wait();
                    }
                    _clisitef.FinalizaTransacaoSiTefInterativo((short)FinalizeEnum.Confirm, _transaction.ReferenceNumber, _transaction.GetFiscalDate(), null);
                }

                return new IntegratorResult.Builder().addRetorno(result, "").addTransaction(transactionResult).build();
            }
        }

        /// <summary>
        /// Maps the client command to a UI report, an automatic answer, or a wait for user input.
        /// ValidateMessageResult may throw here, which ExecuteWorkflow turns into an abort.
        /// </summary>
        private void TreatCommand(TransactionData transaction, IReportProgress reporter, CommandEnum comando, Byte[] buffer, CommunicationData communicationData)
        {
            var fieldType = communicationData.FieldType;
            switch (comando)
            {
                case CommandEnum.ShowMessageOperator:
                case CommandEnum.ShowMessageClient:
                case CommandEnum.ShowMessageBoth:
                    if (reporter != null)
                    {
                        reporter.ReportProgress(new IntegratorState(communicationData));
                    }
                    break;

                case CommandEnum.RemoveMessageOperator:
                case CommandEnum.RemoveMessageClient:
                case CommandEnum.RemoveMessageBoth:
                    if (reporter != null)
                    {
                        reporter.ReportProgress(new IntegratorState(communicationData));
                    }
                    break;
                case CommandEnum.RemoveMenuTitle:
                    // Clearing the stored menu title stops AutomaticMenuChoices and WaitDataEntry
                    // from matching the next prompt against an old menu.
                    communicationData.PreviousMessage = null;
                    communicationData.PreviousMessageValue = String.Empty;
                    break;
                case CommandEnum.ShowMessageAwaitYesOrNoConfirmation:
                    if (reporter != null)
                    {
                        // Unknown messages and menu sales always go to the user. Known messages
                        // are first checked for a mapped terminal result, which throws before the
                        // user is asked.
                        if (communicationData.CurrentMessage.Equals(MessageEnum.UnknownMessage) || transaction.IsMenuSale)
                        {
                            communicationData.State = IntegratorStateEnum.AwaitingConfirmationOption;
                        }
                        else
                        {
                            ValidateMessageResult(communicationData.CurrentMessage, communicationData.CurrentMessageValue);
                        }
                        WaitDataEntry(reporter, buffer, communicationData);
                    }
                    break;
                case CommandEnum.MenuOptions:
                    // AutomaticChoices returns true when it has already written the answer into
                    // the buffer, or when the state is TransactionFailed, and in both cases no
                    // user input is requested.
                    if (!AutomaticChoices(communicationData, buffer, transaction))
                    {
                        if (!transaction.IsMenuSale)
                        {
                            // In a menu the title is the previous message, so the result check
                            // uses that title, not the option list.
                            ValidateMessageResult(communicationData.PreviousMessage, communicationData.PreviousMessageValue);
                        }
                        WaitDataEntry(reporter, buffer, communicationData);
                    }
                    break;
                case CommandEnum.ShowMessageAwaitKeyConfirmation:
                    if (!AutomaticChoices(communicationData, buffer, transaction))
                    {
                        if (communicationData.CurrentMessage.Equals(MessageEnum.UnknownMessage) || transaction.IsMenuSale)
                        {
                            communicationData.State = IntegratorStateEnum.AwaitingUserConfirmation;
                        }
                        else
                        {
                            ValidateMessageResult(communicationData.CurrentMessage, communicationData.CurrentMessageValue);
                        }
                        WaitDataEntry(reporter, buffer, communicationData);
                    }
                    break;
                
                case CommandEnum.InterruptCollectProcessConfirmation:
                    // While an error is pending, the abort is reasserted so the client's
                    // confirmation of the interruption is answered with -1.
                    if(_error != null)
                    {
                        Continua = -1;
                    }
                    break;
                case CommandEnum.CollectSizeableValue:
                    if (!AutomaticChoices(communicationData, buffer, transaction))
                    {
                        ValidateMessageResult(communicationData.CurrentMessage, communicationData.CurrentMessageValue);
                        WaitDataEntry(reporter, buffer, communicationData);
                    }
                    break;

                case CommandEnum.CollectCashValue:
                    if (!AutomaticChoices(communicationData, buffer, transaction))
                    {
                        ValidateMessageResult(communicationData.CurrentMessage, communicationData.CurrentMessageValue);
                        WaitDataEntry(reporter, buffer, communicationData);
                    }
                    else
                    {
                        // When the cash value was answered automatically, the state is still set
                        // so that reports show the cash-value step.
                        communicationData.State = IntegratorStateEnum.AwaitingCashValue;
                    }
                    break;
                
            }
        }

        /// <summary>
        /// Throws when the message's ResultAttribute maps it to a terminal result. The exception
        /// carries that result, its status and the message text shown by the client; messages
        /// without the attribute pass silently.
        /// </summary>
        private void ValidateMessageResult(MessageEnum? message, String messageValue)
        {
            var value = message.GetAttribute<ResultAttribute>();
            if (value != null)
            {
                throw new IntegratorException(value.Result.ToString(), value.Status, messageValue);
            }
        }

        /// <summary>
        /// Updates CommunicationData from the received field and copies values into
        /// _transactionOutDTO by reflection. A ConvertAttribute on the field type names a public
        /// static SitefConverters method applied to the text, and a SaveAttribute names the target
        /// property.
        /// </summary>
        private void TreatBufferInfo(int tipoCampo, String bufferContent, CommunicationData communicationData, short tamMinimo, short tamMaximo)
        {
            var fieldEnum = (FieldTypeEnum)tipoCampo;
            communicationData.UpdateIntegratorState(fieldEnum, bufferContent, tamMinimo, tamMaximo);
            log.Info(communicationData.CurrentMessage.ToString());

            // Field codes outside FieldTypeEnum only update CommunicationData; they never reach
            // the DTO through the field-type path.
            if (Enum.IsDefined(typeof(FieldTypeEnum), fieldEnum))
            {
                Object value = bufferContent;
                var converterAttribute = fieldEnum.GetAttribute<ConvertAttribute>();
                if (converterAttribute != null)
                {
                    String methodName = converterAttribute.Method;
                    MethodInfo method = typeof(SitefConverters).GetMethod(methodName);
                    Object[] parameters = { bufferContent };
                    value = method.Invoke(null, parameters);
                }

                var saveAttribute = fieldEnum.GetAttribute<SaveAttribute>();
                if (saveAttribute != null)
                {
                    String fieldName = saveAttribute.Field;
                    PropertyInfo prop = _transactionOutDTO.GetType().GetProperty(fieldName);
                    // A SaveAttribute naming a property that the DTO lacks makes GetProperty
                    // return null, so SetValue throws and the workflow aborts with
                    // ResultUnexpectedError.
                    prop.SetValue(_transactionOutDTO, value, null);
                }
            }
            // A message can also carry a SaveAttribute. In that case the raw, unconverted text is
            // stored, after any field-type save, and overwrites it if both name the same property.
            if (communicationData.CurrentMessage.GetAttribute<SaveAttribute>() != null)
            {
                String fieldName = communicationData.CurrentMessage.GetAttribute<SaveAttribute>().Field;
                PropertyInfo prop = _transactionOutDTO.GetType().GetProperty(fieldName);
                prop.SetValue(_transactionOutDTO, bufferContent, null);
            }

        }

        /// <summary>
        /// Tries to answer the current prompt without the user. It writes the ASCII answer into the
        /// buffer and returns true, returns true without writing for failed states and successful
        /// terminal registration, and returns false when the user must answer.
        /// </summary>
        private Boolean AutomaticChoices(CommunicationData communicationData, byte[] buffer, TransactionData transaction)
        {
            String value = null;

            if (communicationData.State.Equals(IntegratorStateEnum.TransactionFailed))
            {
                return true;
            }
            // Menu sales skip the automatic transaction-data answers and menu selections and leave
            // them to the user. The message-specific cases below still apply to menu sales.
            if (transaction.IsMenuSale == false)
            {
                AutomaticSingleValueChoices(communicationData, transaction, ref value);
                // This call comes second, so a menu selection overwrites any single value found
                // for the same prompt.
                AutomaticMenuChoices(communicationData, transaction, ref value);
            }

            switch (communicationData.CurrentMessage)
            {
                case MessageEnum.AwaitingReprintOption:
                    var data = _transaction as ReprintVoucherData;
                    if (data != null && data.ReprintOption != null)
                    {
                        value = ((int)data.ReprintOption).ToString();
                    }                
                    break;
                
                case MessageEnum.AwaitingExpireDate:
                    if (CardExpirationDate != null)
                    {
                        value = CardExpirationDate.Replace("/", string.Empty);
                    }
                    break;
                case MessageEnum.SecurityCode:
                    if (!TransactionMethod.Equals(TransactionMethodEnum.Typed))
                    {
                        TransactionMethod = TransactionMethodEnum.MagStripe;
                    }
                    if (CardCVV != null)
                    {
                        value = CardCVV;
                        // The CVV is used for one prompt only. Clearing it makes a repeated
                        // security-code prompt go to the user.
                        CardCVV = null;
                    }
                    break;
                case MessageEnum.CardExpirationDateError:
                    // A rejected expiry date is dropped so that the next expiry prompt is asked of
                    // the user instead of sending the same value again.
                    CardExpirationDate = null;
                    break;
                case MessageEnum.AwaitingCardNumber:
                    TransactionMethod = TransactionMethodEnum.Typed;
                    break;
                case MessageEnum.CardLastFour:
                    if (!TransactionMethod.Equals(TransactionMethodEnum.Typed))
                    {
                        TransactionMethod = TransactionMethodEnum.MagStripe;
                    }
                    break;
                case MessageEnum.TerminalRegisterSuccess:
                    return true;
                default:
                    break;      


            }

            if (value != null)
            {
                // The buffer is cleared first so that no bytes from the longer received prompt
                // remain after the shorter answer.
                Array.Clear(buffer, 0, buffer.Length);
                Buffer.BlockCopy(Encoding.ASCII.GetBytes(value), 0, buffer, 0, Encoding.ASCII.GetBytes(value).Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills answers for prompts that take one value from the transaction. Messages not listed,
        /// and those in the trailing group, leave value null, so the prompt goes to the user.
        /// </summary>
        private void AutomaticSingleValueChoices(CommunicationData communicationData, TransactionData transaction, ref String value)
        {
            switch (communicationData.CurrentMessage)
            {
                case MessageEnum.AwaitingShortTransactionDate:
                    // The date is formatted in the shape each prompt expects; both patterns come
                    // from DateHelper constants.
                    value = transaction.Date.Value.ToString(DateHelper.BIRTHDAY_DATE_FORMAT);
                    break;
                case MessageEnum.AwaitingTransactionDate:
                    value = transaction.Date.Value.ToString(DateHelper.SHORT_DATE_COMPACT_FORMAT);
                    break;
                case MessageEnum.DateRequired:
                    value = string.Empty;
                    break;

                case MessageEnum.InstallmentsNumber:
                    value = transaction.Installments.ToString();
                    break;

                case MessageEnum.AwaitingBoardingFee:
                case MessageEnum.AwaitingServiceTax:
                case MessageEnum.AwaitingWithdrawValue:
                    value = "0";
                    break;
                case MessageEnum.AwaitingSupervisorCode:
                    value = "1234";
                    break;

                case MessageEnum.TransactionValue:
                case MessageEnum.CancelTransactionValue:
                case MessageEnum.PreAuthorizationValue:
                case MessageEnum.ValueToCancel:
                    // Uses the same pt-BR two-decimal format as the amount sent at start-up, e.g.
                    // 100 becomes "100,00".
                    value = transaction.Value.ToString("0.00", CultureInfo.CreateSpecificCulture("pt-BR"));
                    break;

                case MessageEnum.AwaitingDocNumber:
                    value = transaction.DocNumber;
                    break;

                
                case MessageEnum.AwaitingCashValue:
                case MessageEnum.AwaitingReprintConfirmation: 
                case MessageEnum.AwaitingCardRetry: 
                case MessageEnum.ExceedsFee:
                case MessageEnum.TransactionCancelConfirmation: 
                case MessageEnum.DifferentCardFromTransaction:
                default:
                    break;
            }
        }

        /// <summary>
        /// Answers a menu when the remembered title is one of the known selection menus.
        /// CurrentMessageValue holds the options separated by ';', and the answer is the 1-based
        /// position of the first option whose upper-cased text contains the target, e.g. options
        /// "A;CREDITO;B" with target "credito" give "2".
        /// </summary>
        private void AutomaticMenuChoices(CommunicationData communicationData, TransactionData transaction, ref String value)
        {
            if (communicationData.PreviousMessage.HasValue)
            {
                String[] values = communicationData.CurrentMessageValue.Split(';');
                switch (communicationData.PreviousMessage.Value)
                {
                    // These menus are never chosen automatically and go to the user.
                    case MessageEnum.TypedOrCard:
                    case MessageEnum.SelectAwardRedemptionType:
                    case MessageEnum.SelectCreditCardType:
                        break;
                    default:
                        int index = -1;
                        switch (communicationData.PreviousMessage)
                        {
                            case MessageEnum.SelectPaymentType:
                                var cardTypeOptions = transaction.CardType.GetAttribute<SitefCardTypeOptionsAttribute>();
                                // The card type's payment mean is tried first. If no option
                                // matches, the acquirer's financed or immediate-payment text is
                                // used depending on installments, e.g. 3 installments search for
                                // Financed and 1 searches for ImmediatePayment.
                                index = Array.FindIndex(values, row => row.ToUpper().Contains(cardTypeOptions.PaymentMean.ToUpper()));
                                if (index == -1)
                                {
                                    // The acquirer attribute is read from the DTO's Acquirer when
                                    // it has one, falling back to the transaction's. A second pass
                                    // uses only the transaction's acquirer.
                                    var paymentMean = _transactionOutDTO.Acquirer.GetAttribute<SitefPaymentMeanAttribute>() ?? transaction.Acquirer.GetAttribute<SitefPaymentMeanAttribute>();
                                    if (transaction.Installments > 1)
                                    {
                                        index = Array.FindIndex(values, row => row.ToUpper().Contains(paymentMean.Financed.ToUpper())); //parcelado
                                    }
                                    else
                                    {
                                        index = Array.FindIndex(values, row => row.ToUpper().Contains(paymentMean.ImmediatePayment.ToUpper())); //a vista
                                    }

                                    if (index == -1)
                                    {
                                        paymentMean = transaction.Acquirer.GetAttribute<SitefPaymentMeanAttribute>();
                                        if (transaction.Installments > 1)
                                        {
                                            index = Array.FindIndex(values, row => row.ToUpper().Contains(paymentMean.Financed.ToUpper())); //parcelado
                                        }
                                        else
                                        {
                                            index = Array.FindIndex(values, row => row.ToUpper().Contains(paymentMean.ImmediatePayment.ToUpper())); //a vista
                                        }
                                    }
                                }
                                if (index == -1)
                                {
                                    throw new IntegratorException(IntegratorResultEnum.ResultInvalidPaymentMean.ToString(),OperationStatusEnum.Error);
                                }
                                value = (index + 1).ToString();
                                break;
                            case MessageEnum.SelectCard:
                                var product = transaction.CardNetwork.GetAttribute<SitefProductAttribute>();
                                if (product != null)
                                {
                                    // Only two acquirers have product names defined. Any other
                                    // acquirer, or a network without SitefProductAttribute, leaves
                                    // index at -1 and raises ResultInvalidCardNetwork with Aborted
                                    // status.
                                    switch (transaction.Acquirer)
                                    {
                                        case AcquirerEnum.Cielo:
                                            index = Array.FindIndex(values, row => row.ToUpper().Contains(product.Cielo.ToUpper()));
                                            break;
                                        case AcquirerEnum.Rede:
                                            index = Array.FindIndex(values, row => row.ToUpper().Contains(product.Rede.ToUpper()));
                                            break;
                                    }
                                }
                                if (index == -1)
                                {
                                    throw new IntegratorException(IntegratorResultEnum.ResultInvalidCardNetwork.ToString(), OperationStatusEnum.Aborted);
                                }
                                value = (index + 1).ToString();
                                break;    
                            case MessageEnum.SelectCancellationType:
                                cardTypeOptions = transaction.CardType.GetAttribute<SitefCardTypeOptionsAttribute>();
                                // There is no -1 check here or in the next case, so when no option
                                // matches, the value sent is "0".
                                index = Array.FindIndex(values, row => row.ToUpper().Contains(cardTypeOptions.CancellationType.ToUpper()));
                                value = (index + 1).ToString();
                                break;
                            case MessageEnum.SelectDesiredOption:
                                index = Array.FindIndex(values, row => row.ToUpper().Contains("REIMPRESSAO DE COMPROVANTE"));
                                value = (index + 1).ToString();
                                break;
                            case MessageEnum.ReprintVoucherType:
                                // The acquirer's enum name is searched first, then two fixed
                                // fallback option texts. If none of them matches,
                                // ResultVoucherReprintError is raised.
                                index = Array.FindIndex(values, row => row.ToUpper().Contains(transaction.Acquirer.ToString().ToUpper()));
                                if (index == -1)
                                {
                                    index = Array.FindIndex(values, row => row.ToUpper().Contains("OUTROS"));
                                }
                                if (index == -1)
                                {
                                    index = Array.FindIndex(values, row => row.ToUpper().Contains("ESPECIFICA"));
                                }
                                if (index == -1)
                                {
                                    throw new IntegratorException(IntegratorResultEnum.ResultVoucherReprintError.ToString(),OperationStatusEnum.Error);
                                }
                                value = (index + 1).ToString();
                                break;
                            default:
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Reports the prompt and blocks until a Notify call supplies ReturnValue, then writes the
        /// formatted answer into the buffer. Without a reporter, no one can answer, so the session
        /// is aborted.
        /// </summary>
        private void WaitDataEntry(IReportProgress reporter, Byte[] buffer, CommunicationData communicationData)
        {
            if (reporter != null)
            {
                ReturnValue = null;
                reporter.ReportProgress(new IntegratorState(communicationData));

                Monitor.Wait();
                if (MessageEnum.SelectDesiredOption.Equals(communicationData.PreviousMessage))
                {
                    // For the admin option menu, ReturnValue must be a boxed int that serves as a
                    // 1-based option number, e.g. 2 selects the second ';'-separated entry.
                    var value = communicationData.CurrentMessageValue.Split(';')[(int)ReturnValue - 1];
                    if (value.ToUpper().Contains("REIMPRESSAO"))
                    {
                        // Choosing a reprint option turns off the print confirmation in
                        // AdminTools, since the reprint needs no confirm step.
                        ConfirmationRequired = false;
                    }
                }
                Byte[] newBuffer = ConvertFromAutomation(ReturnValue, communicationData.FieldType, communicationData.CurrentMessage);
                if (buffer != null)
                {
                    Array.Clear(buffer, 0, buffer.Length);
                    Buffer.BlockCopy(newBuffer, 0, buffer, 0, newBuffer.Length);
                }

            }
            else
            {
                AbortTransaction();
            }
        }

        /// <summary>
        /// Turns the UI answer into ASCII bytes. The field type's FormatAttribute takes precedence
        /// over the message's, and both name a SitefConverters method; a null answer becomes an
        /// empty string.
        /// </summary>
        private byte[] ConvertFromAutomation(Object returnValue, FieldTypeEnum fieldTypeEnum, MessageEnum message)
        {
            if (returnValue == null)
            {
                returnValue = string.Empty;
            }
            var value = returnValue.ToString();

            if (Enum.IsDefined(typeof(FieldTypeEnum), fieldTypeEnum) && fieldTypeEnum.GetAttribute<FormatAttribute>() != null)
            {
                String methodName = fieldTypeEnum.GetAttribute<FormatAttribute>().Method;
                MethodInfo method = typeof(SitefConverters).GetMethod(methodName);
                Object[] parameters = { returnValue };
                try
                {
                    // If the converter throws, the exception is swallowed and the plain ToString
                    // text is sent.
                    value = method.Invoke(null, parameters).ToString();
                }
                catch
                {
                }
            }
            else if (Enum.IsDefined(typeof(MessageEnum), message) && message.GetAttribute<FormatAttribute>() != null)
            {
                String methodName = message.GetAttribute<FormatAttribute>().Method;
                MethodInfo method = typeof(SitefConverters).GetMethod(methodName);
                Object[] parameters = { returnValue };
                try
                {
                    value = method.Invoke(null, parameters).ToString();
                }
                catch
                {
                }
            }

            return Encoding.ASCII.GetBytes(value);
        }

        /// <summary>
        /// The Notify overloads store an answer of a specific runtime type and release the caller
        /// blocked in Monitor.Wait.
        /// </summary>
        public void Notify()
        {
            ReturnValue = "";
            Monitor.Notify();
        }

        public void Notify(String value)
        {
            ReturnValue = value;
            Monitor.Notify();
        }

        public void Notify(DateTime value)
        {
            ReturnValue = value;
            Monitor.Notify();
        }

        public void Notify(int value)
        {
            ReturnValue = value;
            Monitor.Notify();
        }

        public void Notify(decimal value)
        {
            ReturnValue = value;
            Monitor.Notify();
        }

        public void NotifyCardData(String cardNumber, String expireDate, String securityCode)
        {
            ReturnValue = cardNumber.Replace(" ", string.Empty);
            CardExpirationDate = expireDate;
            CardCVV = securityCode;
            // The last four characters of the string as given are stored as CardBIN. Spaces are
            // removed only from ReturnValue, e.g. "4111 1111 1111 1234" yields "1234".
            if (cardNumber.Length >= 4)
            {
                _transactionOutDTO.CardBIN = cardNumber.Substring(cardNumber.Length - 4, 4);
            }
            Monitor.Notify();
        }

        public void Notify(AbortOptionEnum option)
        {
            // The "0" and "1" answers follow the codes that the print checks and the client
            // prompts use: Yes maps to "0" and No maps to "1".
            if (option == AbortOptionEnum.Yes)
            {
                ReturnValue = "0";
            }
            else
            {
                ReturnValue = "1";
            }
            Monitor.Notify();
        }

        public void Notify(ConfirmationEnum option)
        {
            if (option == ConfirmationEnum.Yes)
            {
                ReturnValue = "0";
            }
            else
            {
                ReturnValue = "1";
            }
            Monitor.Notify();
        }

        /// <summary>
        /// Sets the abort flag before releasing the wait, so the continuation that follows sends -1
        /// with an empty answer.
        /// </summary>
        public void NotifyAbort()
        {
            AbortTransaction();
            Monitor.Notify();
        }

        /// <summary>
        /// Called directly, this only sets the flags and releases no one. It takes the same lock as
        /// the continuation call so that the flag is not lost to the reset there.
        /// </summary>
        public void AbortTransaction()
        {
            lock (this)
            {
                Continua = -1;
                ReturnValue = "";
            }
        }

        public void NotifyConfirmation(bool isConfirmed)
        {
            if (isConfirmed)
                ReturnValue = "0";
            else
                ReturnValue = "1";

            Monitor.Notify();
        }

        public void NotifyGoBack()
        {
            lock (this)
            {
                ReturnValue = "";
                // Continua 1 goes back to the previous prompt on the next continuation call and is
                // then reset to 0.
                Continua = 1;
            }

            Monitor.Notify();
        }

        /// <summary>
        /// Confirms any pending transactions for the given fiscal date and reference number. If
        /// none are pending, it returns a failed ResultTransactionNotFound result that carries the
        /// reference number.
        /// </summary>
        public IntegratorResult ResolvePendency(TransactionData transaction)
        {
            if (_clisitef.ObtemQuantidadeTransacoesPendentes(transaction.GetFiscalDate(), transaction.ReferenceNumber) > 0)
            {
                _clisitef.FinalizaTransacaoSiTefInterativo((short)FinalizeEnum.Confirm, transaction.ReferenceNumber, transaction.GetFiscalDate(), null);
                return new IntegratorResult.Builder().addSuccess().build();
            }
            else
            {
                return new IntegratorResult.Builder().addFailed().addMessage(IntegratorResultEnum.ResultTransactionNotFound.ToString()).addGatewayMessage(string.Empty).addTransaction(new TransactionResult { ReferenceNumber = transaction.ReferenceNumber }).build();
            }
        }

        /// <summary>
        /// The raw codes are logged together with their enum names. Codes that the enums do not
        /// define appear as plain numbers.
        /// </summary>
        private String BuildReceivedDataLog(int retorno, int comando, int tipoCampo, Byte[] buffer, int tamMin, int tamMax)
        {
            String data = "Recebido";
            data += "\nretorno = (" + retorno + ") " + (ReturnCodeEnum)retorno;
            data += "\ncomando = (" + comando + ") " + (CommandEnum)comando;
            data += "\ntipoCampo = (" + tipoCampo + ") " + (FieldTypeEnum)tipoCampo;
            data += "\ntamMinimo = " + tamMin + " tamMaximo = " + tamMax;
            data += "\nbuffer = " + Encoding.ASCII.GetString(buffer).Split('\0')[0];
            data += "\n--------------------------------\n";
            return data;
        }

        private String BuildSentDataLog(Byte[] buffer)
        {
            String data = "Enviado";
            data += "\nContinua = " + Continua;
            data += "\nbuffer = " + Encoding.ASCII.GetString(buffer).Split('\0')[0];
            data += "\n--------------------------------\n";
            return data;
        }

        private String BuildInitTransactionLog(int func, String value, String number, String date)
        {
            String data = "Inicia transação";
            data += "\nFuncao = " + func;
            data += "\nValor = " + value;
            data += "\nOperacao = " + number;
            data += "\nData=" + date;
            data += "\n--------------------------------\n";
            return data;
        }

        /// <summary>
        /// Returns a masked copy only for card-number and security-code states; otherwise it
        /// returns the same array. For a 16-digit number the pattern keeps the first 6 and last 4
        /// digits, e.g. "4111112223334444" becomes "411111******4444".
        /// </summary>
        private byte[] MaskBuffer(byte[] buffer, IntegratorStateEnum state)
        {
            byte[] ret = buffer;

            if (state == IntegratorStateEnum.AwaitingCardNumberAllowBack)
            {
                var valueMasked = Encoding.ASCII.GetString(buffer);
                var buffMasked = valueMasked.Split('\0')[0];
                String newValue = Regex.Replace(buffMasked, @"(\d{6})\d{3,6}(\d{4})", "$1******$2");
                ret = Encoding.ASCII.GetBytes(newValue);
            }
            else if (state == IntegratorStateEnum.AwaitingSecurityCode)
            {
                var valueMasked = Encoding.ASCII.GetString(buffer);
                var buffMasked = valueMasked.Split('\0')[0];
                // Every run of 3 or 4 digits becomes "***", e.g. "123" is logged as "***".
                ret = Encoding.ASCII.GetBytes(Regex.Replace(buffMasked, @"\d{3,4}", "***"));
            }

            return ret;
        }

        /// <summary>
        /// Runs the reprint function with value "0". There is no print confirmation or finalize
        /// call, and the reprint option comes from ReprintVoucherData through AutomaticChoices.
        /// </summary>
        public IntegratorResult ReprintVoucher(ReprintVoucherData transaction, IReportProgress reporter)
        {
            lock (_syncRoot)
            {
                _transactionOutDTO = new TransactionOutDTO();
                _transaction = transaction;
                var funcao = SitefIntegratorFunctionEnum.VoucherReprint;
                var result = ExecuteWorkflow(reporter, "0", funcao);
                TransactionResult transactionResult = new TransactionResult { ReferenceNumber = _transaction.ReferenceNumber };
                if (result == 0)
                {
                    transactionResult = new TransactionResult(_transactionOutDTO, _transaction);
                }
                return new IntegratorResult.Builder().addRetorno(result, "").addTransaction(transactionResult).build();
            }
        }

        public void NotifyReprintOption(ReprintVoucherOptionEnum option)
        {
            lock (this)
            {
                ReturnValue = ((int)option).ToString();
            }

            Monitor.Notify();
        }

        public IntegratorResult AdminTools(TransactionData transaction, IReportProgress reporter)
        {
            lock (_syncRoot)
            {
                _transaction = transaction;
                _transactionOutDTO = new TransactionOutDTO();
                // Reset on each call because WaitDataEntry may clear it during the workflow when
                // the user picks a reprint.
                ConfirmationRequired = true;
                String value = transaction.Value.ToString("0.00", CultureInfo.CreateSpecificCulture("pt-BR"));
                _transactionOutDTO.Ammount = transaction.Value.ToString();

                var funcao = SitefIntegratorFunctionEnum.AdminTransactions;
                var result = ExecuteWorkflow(reporter, value, funcao);

                TransactionResult transactionResult = new TransactionResult { ReferenceNumber = _transaction.ReferenceNumber };

                if (result == 0)
                {
                    transactionResult = new TransactionResult(_transactionOutDTO, _transaction);

                    // A result with neither customer nor merchant receipt skips both printing and
                    // the finalize call.
                    Boolean isPrintable = !string.IsNullOrEmpty(transactionResult.ReceiptCustomer) || !string.IsNullOrEmpty(transactionResult.ReceiptMerchant);

                    if (ConfirmationRequired && isPrintable)
                    {
                        reporter.ReportProgress(new IntegratorState { State = IntegratorStateEnum.AwaitingPrintConfirmation, Transaction = transactionResult });
                        Monitor.Wait();
                        if (ReturnValue.Equals("1"))
                        {
                            reporter.ReportProgress(new IntegratorState { State = IntegratorStateEnum.OperationSuccessPrintFailed, Transaction = transactionResult });
                            Monitor.Wait();
                        }
                        _clisitef.FinalizaTransacaoSiTefInterativo((short)FinalizeEnum.Confirm, _transaction.ReferenceNumber, _transaction.GetFiscalDate(), null);
                    }
                    else if (isPrintable)
                    {
                        // When confirmation is not required, receipts are sent straight to print
                        // and the transaction is not finalized here.
                        reporter.ReportProgress(new IntegratorState { State = IntegratorStateEnum.Print, Transaction = transactionResult });
                    }
                }
                return new IntegratorResult.Builder().addRetorno(result, "").addTransaction(transactionResult).build();
            }
        }

        public void Close()
        {
        }

        public IntegratorResult RecoverLastPendency(TransactionData pendingTransaction)
        {
            return ResolvePendency(pendingTransaction);
        }

        /// <summary>
        /// The client's PIN-pad check returns 1 when the pad is present; any other value gives an
        /// error result with ResultPinPadBadlyConnected.
        /// </summary>
        public IntegratorResult VerifyPinPad()
        {
            int retorno = _clisitef.VerificaPresencaPinPad();
            log.Info("VerificaPresencaPinPad = " + retorno);
            if (retorno != 1)
            {
                String message = IntegratorResultEnum.ResultPinPadBadlyConnected.ToString();
                log.Warn(message);
                return new IntegratorResult.Builder().addMessage(message).addError().build();
            }
            return new IntegratorResult.Builder().addSuccess().build();

        }

        /// <summary>
        /// Configures the client and keeps the data so that ExecuteWorkflow can reconfigure after a
        /// failed start. The extended call is used only when there are additional parameters.
        /// </summary>
        public IntegratorResult Configure(InitData data)
        {
            _initData = data;
            int retorno;
            var value = FillAdditionalParams(data);
            if (!string.IsNullOrEmpty(value))
            {
                // When a TLS token is set, it is replaced with "***" in the logged parameters.
                log.Info("ParametrosAdicionais = " + (string.IsNullOrEmpty(data.TlsToken) ? value : value.Replace(data.TlsToken, "***")));
                retorno = _clisitef.ConfiguraIntSiTefInterativoEx(data.ServerHost, data.StoreId, data.TerminalId, 0, value);
            }
            else
            {
                retorno = _clisitef.ConfiguraIntSiTefInterativo(data.ServerHost, data.StoreId, data.TerminalId, 0);
            }
            log.Info("ConfiguraIntSiTefInterativo = " + retorno);
            // Error is the default; a return code defined in ClientInitializeEnum replaces it with
            // the result and status from that code's ResultAttribute.
            var result = new IntegratorResult.Builder().addMessage(IntegratorResultEnum.ResultUnexpectedError.ToString()).addError().build();
            var clientInitialize = (ClientInitializeEnum) retorno;
            if (Enum.IsDefined(typeof (ClientInitializeEnum), clientInitialize))
            {
                var resultAttribute = clientInitialize.GetAttribute<ResultAttribute>();
                result = new IntegratorResult.Builder().addMessage(resultAttribute.Result.ToString()).addStatus(resultAttribute.Status).build();
            }
            log.Warn(result);
            return result;
        }

        /// <summary>
        /// Joins the sub-merchant block and the TLS block in that order. Either part is empty when
        /// it does not apply: the sub-merchant flag is off, the server host differs, or the token
        /// is empty.
        /// </summary>
        private String FillAdditionalParams(InitData data)

        {
            var stringBuilder = string.Empty;
            if (data.IsSubMerchant)
            {
                stringBuilder = FillSubMerchantAdditionalParams(data); 
            }
            var stringBuilderTls = string.Empty;
            if (data.ServerHost.Equals("tls-prod.fiservapp.com"))
            {
                stringBuilderTls = FillTlsAdditionalParams(data.TlsToken);
            }
            return stringBuilder + stringBuilderTls;
        }

        private String FillTlsAdditionalParams(String tlsToken)
        {
            if (string.IsNullOrEmpty(tlsToken))
            {
                return string.Empty;
            }
            return "[TipoComunicacaoExterna=TLSGWP];[TokenRegistro=" + tlsToken + "];";
        }

        /// <summary>
        /// Each sub-merchant field is formatted by SitefConverters.FormatAdditionalParameter. The
        /// whole set is wrapped in one bracketed entry, and only when at least one field produced
        /// text.
        /// </summary>
        private String FillSubMerchantAdditionalParams(InitData data)
        {
            log.Info(data);
            String stringBuilder = string.Empty;

            var fantasyName = data.FantasyName;

            // When the acquirer allows it and a bill name is set, the bill name is prefixed to the
            // fantasy name, e.g. "ABC" and "Shop" give "ABC*Shop".
            if (acceptAllParameters(data.Acquirer) && !string.IsNullOrEmpty(data.PvBillName))
            {
                fantasyName = data.PvBillName + "*" + data.FantasyName;
            }

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.FantasyName, fantasyName);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.Address, data.Address);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.City, data.City);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.UF, data.Uf);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.Country, data.Country);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.ZipCode, data.ZipCode);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.MCC, data.MCC);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.Document, data.Document);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.Phone, data.Phone);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.Id, data.SubAcquirerDataId);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.Email, data.Email);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.FullMerchantName, data.FullMerchantName);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.MerchantType, data.MerchantType);

            stringBuilder += SitefConverters.FormatAdditionalParameter(AdditionalParametersEnum.MerchantCode, data.MerchantCode);

            if (!string.IsNullOrEmpty(stringBuilder))
            {
                stringBuilder = "[DadosSubAdquirencia=" + stringBuilder + "];";
            }
            return stringBuilder;
        }

        /// <summary>
        /// Returns true for a null or empty code and for any numeric code other than 1, e.g. "2"
        /// gives true and "1" gives false. A non-numeric code makes int.Parse throw.
        /// </summary>
        private Boolean acceptAllParameters(string acquirer)
        {
            if (!string.IsNullOrEmpty(acquirer))
            {
                var acquirerInt = int.Parse(acquirer);

                if (1 == acquirerInt)
                {
                    return false;
                }
            }

            return true;
        }
    }

}
