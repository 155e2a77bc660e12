/*
 * Acts as a gate on a shared lock object. Wait blocks until Notify opens the gate, then closes it
 * again, so each Notify releases one Wait. A Notify sent before Wait is remembered in _block.
 */
using TalbeDex.Integrator.Core.Helper;

namespace TalbeDex.UI.Windows.Helper
{
    class MonitorHelper : IMonitor
    {
        private readonly object _syncRoot;
        private bool _block = true;

        public MonitorHelper(object syncRoot)
        {
            _syncRoot = syncRoot;
        }

        public void Wait()
        {
            lock (_syncRoot)
            {
                while (_block)
                {
                    System.Threading.Monitor.Wait(_syncRoot);
                }
                _block = true;
            }
        }

        public void Notify()
        {
            lock (_syncRoot)
            {
                System.Threading.Monitor.Pulse(_syncRoot);
                _block = false;
            }
        }
    }
}
