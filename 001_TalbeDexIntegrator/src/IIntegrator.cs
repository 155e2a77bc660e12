using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;

namespace TalbeDex.Integrator
{
    /// <summary>
    /// Operations of a card-payment integrator; the Notify overloads answer prompts raised during a
    /// running operation.
    /// </summary>
    public interface IIntegrator
    {
		/// <summary>
		/// Initializes the integrator with the specified data.
		/// </summary>
		/// <returns>The integrator result.</returns>
		/// <param name="initData">Initialization information.</param>
		IntegratorResult Configure(InitData initData);
		/// <summary>
		/// Solves a pending transaction that may exist in the CliSitef (SitefPendencyException).
		/// Invalid parameters would de ignored.
		/// </summary>
		/// <returns>The pendency.</returns>
		/// <param name="transaction">Document number</param>
		IntegratorResult ResolvePendency(TransactionData transaction);

		/// <summary>
		/// Aborts the transaction.
		/// </summary>
		void AbortTransaction();

		/// <summary>
		/// Close this instance.
		/// </summary>
		void Close();

		/// <summary>
		/// Notify anything to the Integrator.
		/// </summary>
		void Notify();

		/// <summary>
		/// Notify a text value to the Integrator.
		/// </summary>
		/// <param name="value">Value.</param>
		void Notify(string value);

		/// <summary>
		/// Notify a date to the Integrator.
		/// </summary>
		/// <param name="value">Value.</param>
		void Notify(System.DateTime value);

		/// <summary>
		/// Notify an integer value to the Integrator.
		/// </summary>
		/// <param name="value">Value.</param>
		void Notify(int value);

		/// <summary>
		/// Notify a decimal value to the Integrator.
		/// </summary>
		/// <param name="value">Value.</param>
		void Notify(decimal value);

		/// <summary>
		/// Gets the Integrator response to abort a transaction.
		/// </summary>
		/// <param name="abort">Decision..</param>
		void Notify(AbortOptionEnum abort);

		/// <summary>
		/// Notify the Integrator about a confirmation.
		/// </summary>
		/// <param name="confirmationEnum">Confirmation.</param>
		void Notify(ConfirmationEnum confirmationEnum);

		/// <summary>
		/// Notify the Integrator about an abort desire of the user.
		/// </summary>
		void NotifyAbort();

		/// <summary>
		/// Notifies the Integrator the card data typed.
		/// </summary>
		/// <param name="cardNumber">Card number.</param>
		/// <param name="expireDate">Expire date.</param>
		/// <param name="securityCode">Security code.</param>
		void NotifyCardData(string cardNumber, string expireDate, string securityCode);

		/// <summary>
		/// Notify the Integrator about a confirmation.
		/// </summary>
		/// <param name="isConfirmed"></param>
		void NotifyConfirmation(bool isConfirmed);

		/// <summary>
		/// Notifies the desire to go back in the flow.
		/// </summary>
		void NotifyGoBack();

		/// <summary>
		/// Notifies the voucher reprint option.
		/// </summary>
		/// <param name="option">Voucher Reprint options</param>
		void NotifyReprintOption(ReprintVoucherOptionEnum option);

		/// <summary>
		/// Recovers the last pending transaction on the CliSiTef server.
		/// </summary>
		/// <returns>The last pendency.</returns>
		/// <param name="pendingTransaction">Transaction.</param>
		IntegratorResult RecoverLastPendency(TransactionData pendingTransaction);

        /// <summary>
		/// Approves the transaction.
		/// </summary>
		/// <returns>The transaction.</returns>
		/// <param name="transactionData">Transaction.</param>
		/// <param name="reporter">Progress reporter.</param>
		IntegratorResult ApproveTransaction(TransactionData transactionData, IReportProgress reporter);

		/// <summary>
		/// Cancels the transaction.
		/// </summary>
		/// <returns>The transaction.</returns>
		/// <param name="cancelTransaction">Transaction.</param>
		/// <param name="reporter">Progress reporter.</param>
		IntegratorResult CancelTransaction(CancelTransactionData cancelTransaction, IReportProgress reporter);

		/// <summary>
		/// Reprints a voucher.
		/// </summary>
		/// <returns>The voucher.</returns>
		/// <param name="transaction">Transaction data</param>
		/// <param name="reporter">Process reporter</param>
		IntegratorResult ReprintVoucher(ReprintVoucherData transaction, IReportProgress reporter);

		/// <summary>
		/// Execute Admin tools.
		/// </summary>
		/// <returns>The result.</returns>
		/// <param name="transaction">Transaction Data.</param>
		/// <param name="reporter">Progress Reporter.</param>
		IntegratorResult AdminTools(TransactionData transaction, IReportProgress reporter);

		/// <summary>
		/// Verifies the state of the attached PIN pad.
		/// </summary>
		/// <returns>Operation result.</returns>
		IntegratorResult VerifyPinPad();
	}
}
