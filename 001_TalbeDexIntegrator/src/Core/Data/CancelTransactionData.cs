/*
 * Cancel request type that carries only the inherited TransactionData fields and adds none.
 */
using TalbeDex.Integrator.Core.Attributes;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.Core.Helper;

namespace TalbeDex.Integrator.Core.Data
{
    public class CancelTransactionData : AdministrationData
    {
    }
}
