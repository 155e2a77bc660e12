/*
 * Maps each numeric return code of the payment client library to an integrator result and an
 * operation status through its Result attribute, with a Portuguese Description text for display.
 * Zero is success, 10000 means the interactive process must continue, and every negative value is
 * an error, cancellation or denial, so a raw code is translated by casting it to this enum and
 * reading its attributes.
 */
using System.ComponentModel;
using TalbeDex.Integrator.Core.Attributes;
using TalbeDex.Integrator.Core.Enums;

namespace TalbeDex.Integrator.DalsaTra
{
    public enum ReturnCodeEnum
    {
        [Description("Sucesso na execução da função.")]
        [Result(IntegratorResultEnum.ResultOperationSuccessful, OperationStatusEnum.Success)]
        Success = 0,
        /// <summary>
        /// Continue is the only member with OperationStatusEnum.None, because 10000 is not a final
        /// outcome and the continuation routine must be called again. Its UnexpectedError result
        /// applies only if it is treated as final.
        /// </summary>
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.None)]
        [Description("Deve ser chamada a rotina de continuidade do processo.")]
        Continue = 10000,
        [Description("Módulo não inicializado. O PDV tentou chamar alguma rotina sem antes executar a função configura.")]
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        NotInitialized = -1,
        /// <summary>
        /// Three cancellations map to Aborted with distinct results by who cancelled: operator
        /// (-2), customer on the pinpad (-6) and the commercial automation (-15).
        /// </summary>
        [Description("Operação cancelada pelo operador.")]
        [Result(IntegratorResultEnum.ResultAbortedByOperator, OperationStatusEnum.Aborted)]
        OperationCancelledByOperator = -2,
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        [Description("O parâmetro função / modalidade é inválido.")]
        InvalidFunction = -3,
        [Description("Falta de memória no PDV.")]
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        LackOfMemory = -4,
        [Description("Sem comunicação com o SiTef.")]
        [Result(IntegratorResultEnum.ResultConnectionError, OperationStatusEnum.Error)]
        SitefNoConnection = -5,
        [Description("Operação cancelada pelo usuário (no pinpad).")]
        [Result(IntegratorResultEnum.ResultAbortedByCustomer, OperationStatusEnum.Aborted)]
        OperationCancelledByUser = -6,
        /// <summary>
        /// Both reserved codes, -7 and -42, fall back to ResultUnexpectedError with Error status.
        /// </summary>
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        [Description("Reservado (-7)")]
        Reserved = -7,
        [Description("A CliSiTef não possui a implementação da função necessária, provavelmente está desatualizada (a CliSiTefI é mais recente)")]
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        OldVersion = -8,
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        [Description("A automação chamou a rotina ContinuaFuncaoSiTefInterativo sem antes iniciar uma função iterativa.")]
        WrongRoutineCall = -9,
        /// <summary>
        /// MissingParameter, InvalidParameter and InvalidData all share ResultInvalidData.
        /// </summary>
        [Description("Algum parâmetro obrigatório não foi passado pela automação comercial.")]
        [Result(IntegratorResultEnum.ResultInvalidData, OperationStatusEnum.Error)]
        MissingParameter = -10,
        /// <summary>
        /// Values are not contiguous (-11, -13 and others have no member), so casting such an int
        /// yields a value with no name and no attributes to read.
        /// </summary>
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        [Description("Erro na execução da rotina iterativa. Provavelmente o processo iterativo anterior não foi finalizado até o final (enquanto o retorno for igual a 10000).")]
        ExecutionError = -12,
        [Result(IntegratorResultEnum.ResultAbortedByApp, OperationStatusEnum.Aborted)]
        [Description("Operação cancelada pela automação comercial.")]
        OperationCancelledByAutomation = -15,
        [Description("Parâmetro inválido passado para a função.")]
        [Result(IntegratorResultEnum.ResultInvalidData, OperationStatusEnum.Error)]
        InvalidParameter = -20,
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        [Description("Erro no Correspondente bancário: Deve realizar sangria.")]
        BankError = -25,
        [Description("Erro de acesso ao arquivo. Certifique-se que o usuário que roda a aplicação tem direitos de leitura/escrita.")]
        [Result(IntegratorResultEnum.ResultFileAccessError, OperationStatusEnum.Error)]
        FileAccessError = -30,
        /// <summary>
        /// Failed status marks a transaction that was processed and refused (-40, -50, -2022),
        /// while Error marks a fault in the module, link or environment.
        /// </summary>
        [Result(IntegratorResultEnum.ResultDenied, OperationStatusEnum.Failed)]
        [Description("Transação negada pelo SiTef.")]
        SitefDenied = -40,
        [Result(IntegratorResultEnum.ResultInvalidData, OperationStatusEnum.Error)]
        [Description("Dados inválidos.")]
        InvalidData = -41,
        [Description("Reservado (-42)")]
        [Result(IntegratorResultEnum.ResultUnexpectedError, OperationStatusEnum.Error)]
        SitefReserved = -42,
        [Result(IntegratorResultEnum.ResultPinPadError, OperationStatusEnum.Error)]
        [Description("Problema na execução de alguma das rotinas no pinpad.")]
        PinpadError = -43,
        [Result(IntegratorResultEnum.ResultUnsafeTransaction, OperationStatusEnum.Failed)]
        [Description("Transação não segura.")]
        Unsafe = -50,
        [Description("Erro interno do módulo.")]
        [Result(IntegratorResultEnum.ResultInternalError, OperationStatusEnum.Error)]
        InternalError = -100,
        /// <summary>
        /// Reports the same result and status as SitefDenied (-40). The two codes differ only in
        /// description.
        /// </summary>
        [Result(IntegratorResultEnum.ResultDenied, OperationStatusEnum.Failed)]
        [Description("Transacao negada (mensagem apresentada)")]
        TransactionDeniedMessageShown = -2022,
    }
}
