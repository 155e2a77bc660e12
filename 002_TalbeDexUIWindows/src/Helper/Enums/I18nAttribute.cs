using System;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// Names the message whose translation labels an enum member; EnumerationExtension passes it
    /// to TranslationHelper.GetUIString.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class I18nAttribute : Attribute
    {
        public MessagesEnum Message { get; private set; }

        public I18nAttribute(MessagesEnum message)
        {
            Message = message;
        }
    }
}
