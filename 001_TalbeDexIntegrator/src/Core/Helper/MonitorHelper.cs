/*
 * Lets one thread block until another signals it, using Monitor on a shared lock object. A Notify
 * that comes before Wait is remembered by clearing _block, and each Wait consumes one signal by
 * setting it back. The while loop re-checks the flag after every wakeup.
 */
using System;
using System.Threading;

namespace TalbeDex.Integrator.Core.Helper
{
    class MonitorHelper : IMonitor
    {
        private object _syncRoot;
        private Boolean _block = true;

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
                    Monitor.Wait(_syncRoot);
                }
                _block = true;
            }
        }

        public void Notify()
        {
            lock (_syncRoot)
            {
                Monitor.Pulse(_syncRoot);
                _block = false;
            }
        }
    }
}
