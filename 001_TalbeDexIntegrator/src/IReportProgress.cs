/*
 * Callback that receives IntegratorState updates while a long operation runs.
 */
using TalbeDex.Integrator.Core.Data;

namespace TalbeDex.Integrator
{
    public interface IReportProgress
    { 
        void ReportProgress(IntegratorState state);
    }
}
