namespace TalbeDex.UI.Windows.Domain.Model
{
    /// <summary>
    /// InstallmentsMOD.<br />
    /// 
    /// Defines all information about an installment, which is necessary to CREATE a transaction using the payment APIs.
    /// 
    /// </summary>
    public class InstallmentsMOD
    {
        public decimal Value { get; set; }
        /// <summary>
        /// RawValue and Tax stay as the server's strings, while Value is the parsed decimal.
        /// </summary>
        public string RawValue { get; set; }
        public string Tax { get; set; }
        public decimal CustomerInterest { get; set; }
        public int InstallmentNumber { get; set; }

        /// <summary>
        /// Works as a trigger to recurrence logic.
        /// </summary>
        public bool IsRecurrence { get; set; }
        /// <summary>
        /// AcquirerId and CppbatId are copied onto the new transaction for the chosen installment.
        /// </summary>
        public string AcquirerId { get; set; }
        public string CppbatId { get; set; }
    }
}
