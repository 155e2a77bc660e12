/*
 * Details of one payment to a supplier: supplier name, paid value, paying document and its value,
 * expected pay date as text, and installment number. Each property is a plain wrapper over its
 * field, with no validation or change notification, so values are stored exactly as assigned.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SupplierPaymentDetailsMOD
    {

        private string _supplierName;
        private decimal _paymentValue;
        private string _docPayer;
        private decimal _docValue;
        private string _expectedPayDate;
        private short _installmentNumber;

        public string SupplierName
        {
            get { return _supplierName; }
            set { _supplierName = value; }
        }
        public decimal PaymentValue
        {
            get { return _paymentValue; }
            set { _paymentValue = value; }
        }
        public string DocPayer
        {
            get { return _docPayer; }
            set { _docPayer = value; }
        }
        public decimal DocValue
        {
            get { return _docValue; }
            set { _docValue = value; }
        }
        public string ExpectedPayDate
        {
            get { return _expectedPayDate; }
            set { _expectedPayDate = value; }
        }
        public short InstallmentNumber
        {
            get { return _installmentNumber; }
            set { _installmentNumber = value; }
        }
    }
}
