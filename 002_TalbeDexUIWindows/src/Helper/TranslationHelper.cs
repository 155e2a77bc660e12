using System.Resources;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Properties;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Gives the text shown to the user for a message key, looked up in the view, server and integrator resources.
    /// </summary>
    public static class TranslationHelper
    {
        private static readonly ResourceManager[] ResourceManagers =
        {
            LocalizedViewResources.ResourceManager,
            LocalizedServerResources.ResourceManager,
            LocalizedIntegratorResources.ResourceManager
        };

        // Some keys differ from their resource names in case only (ResultTCPIPError, ResultTcpiperror).
        static TranslationHelper()
        {
            foreach (var resourceManager in ResourceManagers)
                resourceManager.IgnoreCase = true;
        }

        /// <summary>
        /// Text of a view message.
        /// </summary>
        public static string GetUIString(MessagesEnum key)
        {
            return GetUIString(key.ToString());
        }

        /// <summary>
        /// Text of a view message, server error code or integrator result; a key that no resource holds is given back as it is.
        /// </summary>
        public static string GetUIString(string key)
        {
            if (string.IsNullOrEmpty(key))
                return key;

            foreach (var resourceManager in ResourceManagers)
            {
                var text = resourceManager.GetString(key);
                if (text != null)
                    return text;
            }

            return key;
        }
    }
}
