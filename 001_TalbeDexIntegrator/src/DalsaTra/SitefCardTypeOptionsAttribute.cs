/*
 * Attribute for any target carrying a payment-mean code, a cancellation-type code and a Sitef
 * function, all set as named arguments.
 */
using System;
using System.Linq;

namespace TalbeDex.Integrator.DalsaTra
{
    [AttributeUsage(AttributeTargets.All)]
    class SitefCardTypeOptionsAttribute : Attribute
    {
        public SitefCardTypeOptionsAttribute() { }

        public string PaymentMean { get; set; }

        public string CancellationType { get; set; }

        public SitefIntegratorFunctionEnum function { get; set; }
    }
}
