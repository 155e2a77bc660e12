/*
 * Maps each prompt or status text from the payment terminal to a named case. Each member pairs a
 * regular expression in a Pattern attribute with an IntegratorStateEnum value in a State
 * attribute. Some members also carry a Result attribute (an IntegratorResultEnum code with an
 * OperationStatusEnum), a Format attribute naming a formatting method by string, or a Save
 * attribute. The enum holds only attribute data and has no methods. Explicit values run from 0 to
 * 74 without gaps.
 */
using TalbeDex.Integrator.Core.Attributes;
using TalbeDex.Integrator.Core.Enums;
using System.ComponentModel;

namespace TalbeDex.Integrator.DalsaTra
{
    /// <summary>
    /// UnknownMessage is 0, so default(MessageEnum) and this DefaultValue attribute name the same
    /// member.
    /// </summary>
    [DefaultValue(UnknownMessage)]
    public enum MessageEnum
    {
        /// <summary>
        /// This is the only member without a Pattern. It pairs the Processing state with an
        /// unexpected-error Result whose status is Error.
        /// </summary>
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        [State(IntegratorStateEnum.Processing)]
        UnknownMessage = 0,

        /// <summary>
        /// Text for member 2 does not match this pattern. "PASSE OU APROXIME O CARTAO" breaks the
        /// literal sequence "PASSE O CARTAO", so each prompt reaches only its own member.
        /// </summary>
        [State(IntegratorStateEnum.InsertCard)]
        [Pattern("(INSIRA OU PASSE O CARTAO NA LEITORA)")]
        InsertOrSwipeCard = 1,

        [State(IntegratorStateEnum.InsertOrTapCard)]
        [Pattern("(INSIRA OU PASSE OU APROXIME O CARTAO NA LEITORA)")]
        InsertTapOrSwipeCard = 2,

        [State(IntegratorStateEnum.Processing)]
        [Pattern("(AGUARDE, EM PROCESSAMENTO)")]
        Processing = 3,

        /// <summary>
        /// Any one of the four alternatives, such as "SOLICITE A SENHA", yields the
        /// AwaitingPassword state.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingPassword)]
        [Pattern("(DIGITE A SENHA)|(AGUARDE A SENHA)|(SOLICITE A SENHA)|(SOLICITE A DIGITACAO DA SENHA)")]
        AwaitingPassword = 4,

        [State(IntegratorStateEnum.RemoveCard)]
        [Pattern("RETIRE O CARTAO DA LEITORA")]
        RemoveCard = 5,

        [State(IntegratorStateEnum.OperationSuccess)]
        [Pattern("TRANSACAO OK")]
        Approved = 6,

        [State(IntegratorStateEnum.Connecting)]
        [Pattern("CONECTANDO SITEF")]
        Connecting = 7,

        /// <summary>
        /// The first alternative escapes its dot so it matches only a literal period. In the
        /// second, the bare "." after INVALIDO matches any single character.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("(PASSE O CARTAO\\. FUNC CHIP INATIVA)|(.*MODO INVALIDO. RETIRE E PASSE O CARTAO)")]
        CardErrorSwipeCard = 8,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("(CARTAO COM CHIP\\. INSIRA O CARTAO)|(CARTAO COM CHIP\\. MODO INVALIDO)")]
        ChipCardInsertCard = 9,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*DATA DE VENCIMENTO INVALIDA")]
        CardExpirationDateError = 10,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*CARTAO COM ERRO OU MAL INSERIDO")]
        CardErrorMalfunction = 11,

        /// <summary>
        /// Both alternatives sit between ".*" on each side, so either phrase is found anywhere in
        /// the text. The Format value is a method name held as a plain string.
        /// </summary>
        [Format("FormatDateTimeToDDMMYYYY")]
        [State(IntegratorStateEnum.AwaitingFullDate)]
        [Pattern(".*((FORNECA A DATA DO PRE-DATADO)|(BOM PARA)).*")]
        DateRequired = 12,

        /// <summary>
        /// Carries Save("BufferHint"), as do members 25, 36, 72 and 73.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*CARTAO INVALIDO")]
        [Save("BufferHint")]
        InvalidCardNumber = 13,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("CARTAO NAO CONFIGURADO")]
        CardNotConfigured = 14,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("LIGUE CARTAO")]
        CallIssuingBank = 15,

        /// <summary>
        /// Adds a Result pairing ResultMinInstallmentValueInvalid with Error; the state stays
        /// AwaitingUserConfirmation.
        /// </summary>
        [Result(IntegratorResultEnum.ResultMinInstallmentValueInvalid, OperationStatusEnum.Error)]
        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("VALOR MINIMO DA PARCELA INVALIDO")]
        InvalidMinInstallmentValue = 16,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*CODIGO SEGURANCA INVALIDO")]
        InvalidSecurityCode = 17,

        [State(IntegratorStateEnum.AwaitingLastFour)]
        [Pattern("FORNECA OS 4 DIGITOS FINAIS DO CARTAO")]
        CardLastFour = 18,

        [Format("FormatSecurityCode")]
        [Pattern(".*CODIGO DE SEGURANCA DO CARTAO")]
        [State(IntegratorStateEnum.AwaitingSecurityCode)]
        SecurityCode = 19,

        /// <summary>
        /// Uses the AllowBack variant of the card-number state, unlike the other input prompts.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingCardNumberAllowBack)]
        [Pattern(".*(FORNECA O NUMERO DO CARTAO)")]
        AwaitingCardNumber = 20,

        [State(IntegratorStateEnum.AwaitingExpireDate)]
        [Pattern(".*(FORNECA A DATA DE VENCIMENTO DO CARTAO.*)")]
        AwaitingExpireDate = 21,

        [Pattern(".*FORNECA A DATA DA PRIMEIRA PARCELA.*")]
        [State(IntegratorStateEnum.AwaitingFullDate)]
        [Format("FormatDateTimeToDDMMYYYY")]
        AwaitingFirstInstallmentDate = 22,

        /// <summary>
        /// "\\s*" allows zero or more whitespace characters before the escaped "(DDMMAAAA)". For
        /// example, "DATA DA TRANSACAO(DDMMAAAA)" and "DATA DA TRANSACAO (DDMMAAAA)" both match.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingFullDate)]
        [Format("FormatDateTimeToDDMMYYYY")]
        [Pattern(".*DATA DA TRANSACAO\\s*\\(DDMMAAAA\\)")]
        AwaitingTransactionDate = 23,

        /// <summary>
        /// The pattern is in mixed case and asks for day and month only. Unlike members 22 and 23,
        /// it has no Format attribute, though the state is still AwaitingFullDate.
        /// </summary>
        [Pattern(".*Data da transacao \\(ddmm\\)")]
        [State(IntegratorStateEnum.AwaitingFullDate)]
        AwaitingShortTransactionDate = 24,

        /// <summary>
        /// The trailing "." matches any character, so "NAO AUTORIZADA" matches through "NAO
        /// AUTORIZA".
        /// </summary>
        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*(NAO AUTORIZ.)")]
        [Save("BufferHint")]
        TransactionNotAuthorized = 25,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*TRANS\\.NEGADA!")]
        TransactionDenied = 26,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("TRANSACAO JA EFETUADA")]
        BlockedByRepetition = 27,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*(OPERACAO NAO PERMITIDA)")]
        TransactionNotAllowed = 28,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*SEM CONEXAO SITEF")]
        SiTefConnectionProblem = 29,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*TENTE DE NOVO-TO")]
        TimeOutTryAgain = 30,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*NAO EXISTE CONF.")]
        SiTefInvalidStore = 31,

        /// <summary>
        /// "$" requires CANCELADA to end the text. "OPERACAO CANCELADA?" therefore fails here and
        /// matches member 37 instead.
        /// </summary>
        [Pattern(".*OPERACAO CANCELADA$")]
        [State(IntegratorStateEnum.TransactionFailed)]
        TransactionCancelled = 32,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("DIGITACAO NAO PERMITIDA")]
        TypingNotAllowed = 33,

        [State(IntegratorStateEnum.TransactionFailed)]
        [Pattern(".*CARTAO VENCIDO")]
        ExpiredCard = 34,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*ERRO PINPAD")]
        PinPadError = 35,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*CARTAO REMOVIDO")]
        [Save("BufferHint")]
        CardRemoved = 36,

        /// <summary>
        /// The second alternative is anchored with "^" at the start of the text. The first allows
        /// any prefix before "OPERACAO CANCELADA?".
        /// </summary>
        [State(IntegratorStateEnum.AwaitingAbortConfirmation)]
        [Pattern("(.*OPERACAO CANCELADA\\?)|(^CONFIRMA CANCELAMENTO\\?)")]
        TransactionCancelledConfirmation = 37,

        [State(IntegratorStateEnum.AwaitingBoardingFee)]
        [Pattern(".*FORNECA A TAXA DE EMBARQUE")]
        AwaitingBoardingFee = 38,

        [State(IntegratorStateEnum.AwaitingServiceTax)]
        [Pattern(".*FORNECA A TAXA DE SERVICO")]
        AwaitingServiceTax = 39,

        [State(IntegratorStateEnum.AwaitingInstallmentsNumber)]
        [Pattern(".*FORNECA O NUMERO DE PARCELAS")]
        InstallmentsNumber = 40,

        [State(IntegratorStateEnum.AwaitingCashValue)]
        [Pattern(".*((FORNECA O VALOR DA ENTRADA)|(FORNECA O VALOR A SER CONSULTADO))")]
        AwaitingCashValue = 41,

        [State(IntegratorStateEnum.AwaitingSupervisorCode)]
        [Pattern(".*FORNECA O CODIGO DO SUPERVISOR")]
        AwaitingSupervisorCode = 42,

        [State(IntegratorStateEnum.AwaitingConfirmationOption)]
        [Pattern(".*CONF.REIMPRESSAO")]
        AwaitingReprintConfirmation = 43,

        [State(IntegratorStateEnum.AwaitingDocNumber)]
        [Pattern(".*((FORNECA O DOCUMENTO A SER RE-IMPRESSO)|(FORNECA O NUMERO DO DOCUMENTO A SER CANCELADO)|(NUMERO DO DOC)|(FORNECA O CODIGO DE AUTORIZACAO)).*")]
        AwaitingDocNumber = 44,

        /// <summary>
        /// The final "?" makes the last E optional, so "TENTAR NOVAMENT" already ends a match.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingConfirmationOption)]
        [Pattern(".*ERRO DE LEITURA. TENTAR NOVAMENTE?")]
        AwaitingCardRetry = 45,

        /// <summary>
        /// Anchored with "$", so SAQUE must be the last word of the text.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingWithdraw)]
        [Pattern(".*SAQUE$")]
        AwaitingWithdrawValue = 46,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*EXCEDE TAXA")]
        ExceedsFee = 47,

        /// <summary>
        /// "(.|\\n)+" needs at least one character, newlines included, before "CONFIRMA
        /// CANCELAMENTO?". A prompt with a preceding line matches here, while the bare phrase at
        /// the start matches member 37's second alternative.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingConfirmationOption)]
        [Pattern("(.|\\n)+(CONFIRMA CANCELAMENTO\\?)")]
        TransactionCancelConfirmation = 48,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern(".*CARTAO DIFERENTE COMPRA ORIGINAL")]
        DifferentCardFromTransaction = 49,

        /// <summary>
        /// The alternation splits at the top level. The pattern means ".*(DIGITE O VALOR DA
        /// TRANSACAO)" or "(Valor da Venda)", and the latter is in mixed case.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingCashValue)]
        [Pattern(".*(DIGITE O VALOR DA TRANSACAO)|(Valor da Venda)")]
        TransactionValue = 50,

        [State(IntegratorStateEnum.AwaitingCashValue)]
        [Pattern(".*FORNECA O VALOR DA TRANSACAO A SER CANCELADA")]
        CancelTransactionValue = 51,

        [State(IntegratorStateEnum.AwaitingCashValue)]
        [Pattern(".*FORNECA O VALOR DA PRE-AUTORIZACAO")]
        PreAuthorizationValue = 52,

        /// <summary>
        /// This literal menu text also satisfies the generic "1:.*;2:.*" pattern of member 67, as
        /// does member 59's text.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingReprintOption)]
        [Pattern(".*1:VIA LOJISTA;2:VIA PORTADOR;3:TODOS;")]
        AwaitingReprintOption = 53,

        [State(IntegratorStateEnum.AwaitingReprintOption)]
        [Pattern(".*VIA A SER REIMPRESSA")]
        ReprintCopy = 54,

        [State(IntegratorStateEnum.AwaitingMenuOption)]
        [Pattern(".*SELECIONE A FORMA DE PAGAMENTO")]
        SelectPaymentType = 55,

        [State(IntegratorStateEnum.AwaitingMenuOption)]
        [Pattern(".*SELECIONE O TIPO DE RESGATE")]
        SelectAwardRedemptionType = 56,

        [State(IntegratorStateEnum.AwaitingMenuOption)]
        [Pattern(".*SELECIONE O TIPO DE CANCELAMENTO")]
        SelectCancellationType = 57,

        [State(IntegratorStateEnum.TypedOrCard)]
        [Pattern(".*SELECIONE O TIPO DO CARTAO DE CREDITO")]
        SelectCreditCardType = 58,

        [State(IntegratorStateEnum.TypedOrCard)]
        [Pattern(".*1:MAGNETICO/CHIP;2:DIGITADO;")]
        TypedOrCard = 59,

        [State(IntegratorStateEnum.AwaitingMenuOption)]
        [Pattern(".*SELECIONE A OPCAO DESEJADA")]
        SelectDesiredOption = 60,

        [State(IntegratorStateEnum.AwaitingMenuOption)]
        [Pattern(".*TIPO DO COMPROVANTE A SER RE-IMPRESSO")]
        ReprintVoucherType = 61,

        [State(IntegratorStateEnum.AwaitingMenuOption)]
        [Pattern(".*SELECIONE CARTAO")]
        SelectCard = 62,

        [State(IntegratorStateEnum.AwaitingCashValue)]
        [Pattern(".*(VALOR DO CANCELAMENTO)")]
        ValueToCancel = 63,

        /// <summary>
        /// Uses non-capturing groups; either "CUPOM INEXISTENTE" or "DOC INEXISTENTE" matches.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("(?:CUPOM INEXISTENTE)|(?:DOC INEXISTENTE)")]
        DocUnavailable = 64,
        
        /// <summary>
        /// ".*" spans whatever lies between the notice and the "Continua?" question. The Result
        /// records a not-found error alongside a confirmation-option state.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingConfirmationOption)]
        [Pattern("Transacao nao localizada.*Continua\\?")]
        [Result(IntegratorResultEnum.ResultTransactionNotFound, OperationStatusEnum.Error)]
        TransactionNotFound = 65,

        /// <summary>
        /// The Result pairs ResultMinInstallmentValueInvalid with Aborted rather than Error, unlike
        /// member 16.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingConfirmationOption)]
        [Pattern("Valor fora do limite")]
        [Result(IntegratorResultEnum.ResultMinInstallmentValueInvalid, OperationStatusEnum.Aborted)]
        ValueOutOfBounds = 66,

        /// <summary>
        /// Matches any text with "1:" followed later by ";2:". For example, "1:SIM;2:NAO" and the
        /// menus of members 53 and 59 all satisfy it.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingMenuOption)]
        [Pattern("1:.*;2:.*")]
        AwaitingMenuOption = 67,

        /// <summary>
        /// "R?" makes the final R optional, so "RESGATA" and "RESGATAR" match. "SELECIONE O TIPO DE
        /// RESGATE" does not, because RESGATE lacks the A.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingAmountValue)]
        [Pattern(".*RESGATAR?")]
        AwaitingAwardRedemptionAmount = 68,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("VOCE GANHOU")]
        CieloAwards = 69,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("CARTAO DIFERENTE COMPRA ORIGINAL")]
        CardDiffersFromOriginal = 70,

        /// <summary>
        /// Adds a Result with a reprint-specific invalid-date code and Error status.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("DATA INVALIDA")]
        [Result(IntegratorResultEnum.ResultInvalidDateToReprintReceipt, OperationStatusEnum.Error)]
        InvalidDateToReprintReceipt = 71,

        /// <summary>
        /// The leading "57" and, on member 73, "06" are part of the literal text to match.
        /// </summary>
        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("57 NAO PERMITIDA")]
        [Save("BufferHint")]
        NotAllowed = 72,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("06 TENTE DE NOVO")]
        [Save("BufferHint")]
        TryAgain = 73,

        [State(IntegratorStateEnum.AwaitingUserConfirmation)]
        [Pattern("REGISTRO DO TERMINAL EFETUADO COM SUCESSO")]
        TerminalRegisterSuccess = 74,
    }
}
