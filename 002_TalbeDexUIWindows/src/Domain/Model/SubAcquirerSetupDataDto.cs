/*
 * Sub-acquirer merchant data held for setup: names, address, state, country and zip code, MCC,
 * document, contact details, ids and a type.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SubAcquirerSetupDataDto
    {

        private string _type;

        public string FantasyName { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string Uf { get; set; }

        public string Country { get; set; }

        public string ZipCode { get; set; }

        public string Mcc { get; set; }

        public string Document { get; set; }

        public string Phone { get; set; }

        public string Id { get; set; }

        public string Email { get; set; }

        public string FullMerchantName { get; set; }

        public string Type
        {
            get
            {
                // The value read differs from the one written: "C" reads back as "J", and any
                // other value, null included, reads back as "F".
                return _type == "C" ? "J" : "F";
            }
            set
            {
                _type = value;
            }
        }

        public string MerchantCode { get; set; }

    }
}
