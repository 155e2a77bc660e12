/*
 * Exposes two shared integer constants, an interval of 40 and a limit of 200.
 */
namespace TalbeDex.UI.Windows.Helper
{
    public class PaginationHelper
    {
        public const int ResultsInterval = 40;
        public const int ResultsLimit = 200;
    }
}
