/*
 * XAML markup extension that turns an enum type into an array of ComboboxItem entries, each
 * pairing an enum value with a translated label. The type is checked when the extension is
 * constructed. ProvideValue then lists the values, and GetDescription picks each label.
 */
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Helper.Enums;
using System;
using System.Linq;
using System.Windows.Markup;

namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Custom markup extension to get Enum Values to bind to xaml from vm.
    /// </summary>
    public class EnumerationExtension : MarkupExtension
    {
        private Type _enumType;
        
        public EnumerationExtension(Type enumType)
        {
            if (enumType == null)
                throw new ArgumentNullException("enumType");

            EnumType = enumType;
        }

        public Type EnumType
        {
            get { return this._enumType; }
            private set
            {
                // Assigning the same type again returns early and skips the enum check.
                if (this._enumType == value)
                    return;

                // Nullable enums are accepted. The check uses the underlying enum, and the
                // underlying enum is what gets stored.
                var enumType = Nullable.GetUnderlyingType(value) ?? value;

                if (enumType.IsEnum == false)
                    throw new ArgumentException("Type must be an Enum.");

                this._enumType = enumType;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The items follow the order Enum.GetValues returns, which is sorted by underlying
            // value.
            return Enum.GetValues(EnumType)
            .Cast<object>().Select(enumValue => new ComboboxItem
            {
                Value = enumValue,
                Desc = GetDescription(enumValue)
            }).ToArray();
        }

        private string GetDescription(object value)
        {
            // The label key is the I18nAttribute's Message when the member carries that attribute,
            // and otherwise the member name itself. In both cases the key passes through
            // TranslationHelper.
            if (!(EnumType.GetField(value.ToString()).GetCustomAttributes(typeof(I18nAttribute), true).FirstOrDefault() is I18nAttribute desc))
            {
                return TranslationHelper.GetUIString(value.ToString());
            }

            return TranslationHelper.GetUIString(desc.Message);
        }

    }
}
