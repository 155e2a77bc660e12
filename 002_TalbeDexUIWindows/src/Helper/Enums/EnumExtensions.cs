using TalbeDex.Integrator.Core.Enums;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// Readers of this application's enum attributes. GetAttributeValue itself comes from the
    /// integrator's EnumExtensions.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The ApplicationDirectory value of the template, e.g. "EvCash" for Evo.
        /// </summary>
        public static string GetApplicationDirectory(this TemplateEnum template)
        {
            return template.GetAttributeValue<ApplicationDirectoryAttribute, string>(attribute => attribute.Directory);
        }
    }
}
