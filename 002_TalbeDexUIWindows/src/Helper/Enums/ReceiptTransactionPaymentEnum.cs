/*
 * Two members with explicit values 1 and 2; 0 names no member.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum ReceiptTransactionPaymentEnum
    {
        AVISTA = 1,
        PARCELADO = 2,
    };
}
