/*
 * Credit or debit, each with its one-letter code, C or D.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum PaymentBrandTypeEnum
    {
        [PaymentBrandType("C")]
        CREDIT,

        [PaymentBrandType("D")]
        DEBIT
    }
}
