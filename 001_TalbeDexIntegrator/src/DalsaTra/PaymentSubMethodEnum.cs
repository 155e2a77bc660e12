/*
 * Immediate versus financed payment labelled in Portuguese. Its values are 0 and 2, and nothing is
 * marked as the default.
 */
using System.ComponentModel;

namespace TalbeDex.Integrator.DalsaTra
{
    public enum PaymentSubMethodEnum
    {
        [Description("À vista")]
        Imediate = 0,

        [Description("Parcelado")]
        Financed = 2
    }
}
