/*
 * Adds nothing to TransactionData and serves as the base for administrative requests such as
 * cancel and reprint.
 */
using TalbeDex.Integrator.Core.Attributes;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.Core.Helper;

namespace TalbeDex.Integrator.Core.Data
{
    public class AdministrationData : TransactionData
    {
    }
}
