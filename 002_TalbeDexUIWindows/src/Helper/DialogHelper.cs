/*
 * Polls the dialog coordinator, which is taken from the service locator, until a dialog of the
 * given type is showing for the context, and reports whether one appeared in time.
 */
using MahApps.Metro.Controls.Dialogs;
using CommonServiceLocator;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Helper
{
    public class DialogHelper
    {
        private static IDialogCoordinator DialogCoordinator => ServiceLocator.Current.GetInstance<IDialogCoordinator>();

        public static async Task<bool> AwaitShowDialog<TDialog>(object context)
            where TDialog : BaseMetroDialog
        {
            const int waitTime = 500;
            const int timeAwait = 50;
            // Because the loop condition post-increments, the body runs retry + 1 times: eleven 50
            // ms waits, about 550 ms, before false is returned.
            const int retry = waitTime / timeAwait;

            int i = 0;
            do
            {
                await Task.Delay(timeAwait);
                if (await DialogCoordinator.GetCurrentDialogAsync<TDialog>(context) != null)
                    return true;
            }
            while (i++ < retry);
            return false;
        }
    }
}
