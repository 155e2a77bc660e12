/*
 * Branding templates, each pairing a XAML resource dictionary path with an application directory
 * name; Evo's directory is EvCash, not Evo.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum TemplateEnum
    {
        [TemplateResourcePath("/DynamicResources/SaudeServiceResources.xaml")]
        [ApplicationDirectory("SaudeService")]
        SaudeService,

        [TemplateResourcePath("/DynamicResources/EvoResources.xaml")]
        [ApplicationDirectory("EvCash")]
        Evo,

        [TemplateResourcePath("/DynamicResources/ValriniaResources.xaml")]
        [ApplicationDirectory("Valrinia")]
        Valrinia
    }
}
