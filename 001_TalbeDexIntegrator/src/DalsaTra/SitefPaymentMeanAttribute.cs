/*
 * Attribute for any target holding two code texts, one for immediate payment and one for financed
 * payment.
 */
using System;
using System.Linq;

namespace TalbeDex.Integrator.DalsaTra
{
    [AttributeUsage(AttributeTargets.All)]
    class SitefPaymentMeanAttribute : Attribute
    {
        public SitefPaymentMeanAttribute()
        {

        }

        public string ImmediatePayment { get; set; }

        public string Financed { get; set; }

    }
}
