/*
 * A single operation that restarts to login, taking a message key string.
 */
namespace TalbeDex.UI.Windows.Services
{
    public interface IAppRestartService
    {
        void RestartToLogin(string messageKey);
    }
}
