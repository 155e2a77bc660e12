/*
 * A start-and-stop pair for a real-time information service.
 */
namespace TalbeDex.UI.Windows.Services
{
    public interface IRealTimeInfoService
    {
        void Run();

        void Kill();
    }
}
