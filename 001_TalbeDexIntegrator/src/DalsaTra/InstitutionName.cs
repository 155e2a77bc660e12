using System;
using System.Linq;

namespace TalbeDex.Integrator.DalsaTra
{
    /// <summary>
    /// Raw institution names per acquirer, read by property name in InstitutionNameConverter. An
    /// acquirer without a property here makes that lookup fail.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    class InstitutionName : Attribute
    {
        /// <summary>
        /// Meio de pagamento
        /// </summary>
        public PaymentMethodEnum PaymentMethod { get; set; }

        /// <summary>
        /// Nome cru retornado pelo SITEF para a Stone
        /// </summary>
        public string Stone { get; set; }

        /// <summary>
        /// Nome cru retornado pelo SITEF para a Cielo
        /// </summary>
        public string Cielo { get; set; }

        /// <summary>
        /// Nome cru retornado pelo SITEF para a Rede
        /// </summary>
        public string Rede { get; set; }

        /// <summary>
        /// Nome cru retornado pelo SITEF para o Banrisul
        /// </summary>
        public string Banrisul { get; set; }
    }
}
