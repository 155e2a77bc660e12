using System;
using System.IO;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Class with function to return ApplicationDataFolder according to Evvevio template.
    /// </summary>
    public class ApplicationDataFolder
    {
        /// <summary>
        /// Get the Application Data Folder path according to template.
        /// </summary>
        /// <returns>Returns the path string for the Evvevio folder.</returns>
        public static string GetApplicationDataFolderPath()
        {
            // One folder per template under the user's local application data; it is created when
            // missing, so callers always get an existing path.
            string appDataroot = Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.LocalApplicationData),
                TemplateHelper.GetTemplate().ToString());

            if (!Directory.Exists(appDataroot))
            {
                Directory.CreateDirectory(appDataroot);
            }

            return appDataroot;
        }
    }
}
