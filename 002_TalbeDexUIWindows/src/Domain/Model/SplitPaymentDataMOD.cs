/*
 * One split of a payment: the target account id, the value and whether it charges fees.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SplitPaymentDataMOD 
    {
        public string AccountId { get; set; }
        public decimal Value { get; set; }
        public bool ChargeFees { get; set; }
    }
}
