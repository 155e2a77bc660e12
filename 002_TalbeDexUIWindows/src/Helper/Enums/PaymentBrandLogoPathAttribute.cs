using System;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// Pack URI of a payment brand's logo in this assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PaymentBrandLogoPathAttribute : Attribute
    {
        public string Path { get; private set; }

        public PaymentBrandLogoPathAttribute(string path)
        {
            Path = path;
        }
    }
}
