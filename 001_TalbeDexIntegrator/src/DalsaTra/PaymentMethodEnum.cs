/*
 * Payment method kinds labelled in Portuguese through Description. Other is zero and is also
 * marked as the default.
 */
using System.ComponentModel;

namespace TalbeDex.Integrator.DalsaTra
{
    [DefaultValue(Other)]
    public enum PaymentMethodEnum
    {
        [Description("Outro")]
        Other = 0,

        [Description("Debito")]
        Debit = 1,

        [Description("Credito")]
        Credit = 2
    }
}
