using System;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// Directory name of a template's application: the local cache name and the update path
    /// segment.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ApplicationDirectoryAttribute : Attribute
    {
        public string Directory { get; private set; }

        public ApplicationDirectoryAttribute(string directory)
        {
            Directory = directory;
        }
    }
}
