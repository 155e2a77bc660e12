/*
 * Numeric function codes naming the operation to request from the payment module, from menu and
 * card sales to cancellation and pinpad queries.
 */
namespace TalbeDex.Integrator.DalsaTra
{
    public enum SitefIntegratorFunctionEnum
    {
        Menu = 0,
        Debit = 2,
        Credit = 3,
        EcommerceCredit = 100,
        AdminTransactions = 110,
        SitefCommunicationTest = 111,
        VoucherReprint = 113,
        LastVoucherReprint = 114,
        TransactionCancel = 200,
        EcommerceTransactionCancel = 201,
        PinpadInformation = 775
    }
}
