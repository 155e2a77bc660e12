/*
 * Gives the path of a talbedex folder under the system temp directory.
 */
using System.IO;

namespace TalbeDex.UI.Windows.Helper
{
    public static class Constants
    {
        public static readonly string TempFolder = Path.Combine(Path.GetTempPath(), "talbedex");
    }
}
