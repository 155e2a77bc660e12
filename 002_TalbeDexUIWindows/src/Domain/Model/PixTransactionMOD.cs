/*
 * Pix transaction record whose Status string is mapped to state flags; IsStatusFinal is true when
 * the status is expired, error or any of the IsPaid statuses.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System.ComponentModel.DataAnnotations;
    using static Helper.Extensions.StringExtension;

    public class PixTransactionMOD
    {

        public string Id { get; set; }

        public string Status { get; set; }

        public string BillName { get; set; }

        public string ClientName { get; set; }

        public int Value { get; set; }

        public bool IsPending
        {
            // Comparisons are exact and case-sensitive, so a null or unknown status leaves every
            // flag false.
            get { return (Status == "pendingPayment" || Status == "new"); }
        }

        public bool IsExpired
        {
            get { return (Status == "expired"); }
        }

        public bool IsError
        {
            get { return (Status == "error"); }
        }

        public bool IsPaid
        {
            // IsPaid is also true for the cancellation and transfer-error statuses, not only
            // "paid" and "complete".
            get { return (
                Status == "cancelled" 
                || Status == "paid" 
                || Status == "complete" 
                || Status == "errorInPaymentTransfer" 
                || Status == "cancelRequested"
            ); }
        }
        
        public bool IsStatusFinal
        {
            get { return (IsExpired || IsPaid || IsError); }
        }

    }
}
