/*
 * Explicit values 1, 3, 5, 8, 11 and 13, matching those same numbers in TransactionStatusEnum.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum TransactionBufferStatus
    {
        APROVADA = 1,
        REPROVADA = 3,
        CANCELADA = 5,
        ABORTADA = 8,
        PENDENTE = 11,
        ABORTADA_PELO_ESTABELECIMENTO = 13
    };
}
