/*
 * Return of an ecommerce call: a printable receipt plus retry and URL details.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class EcommerceReturnMOD
    {
        public EcommercePrintReceiptMOD Receipt { get; set; }
        public string InnerTechnology { get; set; } 
        /// <summary>
        /// CanRetry is text, not a boolean.
        /// </summary>
        public string CanRetry { get; set; } 
        public string URL { get; set; }


    }
}
