/*
 * Callback that receives an IntegratorState when that state changes.
 */
using TalbeDex.Integrator.Core.Data;

namespace TalbeDex.UI.Windows.ViewModel.Integrator
{
    public interface IIntegratorStateListener
    {
        void OnStateChanged(IntegratorState state);
    }
}
