using System;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// Path of the resource dictionary a template merges at start-up.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TemplateResourcePathAttribute : Attribute
    {
        public string Path { get; private set; }

        public TemplateResourcePathAttribute(string path)
        {
            Path = path;
        }
    }
}
