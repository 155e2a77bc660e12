/*
 * Declares two parameterless void members, Wait and Notify, for signalling.
 */
namespace TalbeDex.Integrator.Core.Helper
{
	public interface IMonitor
    {
        void Wait();
        void Notify();
    }
}
