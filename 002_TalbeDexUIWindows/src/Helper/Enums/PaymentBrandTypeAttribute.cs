using System;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// One-letter payment brand type code, as the server sends it in PaymentBrandInstallmentsMOD.Type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PaymentBrandTypeAttribute : Attribute
    {
        public string Type { get; private set; }

        public PaymentBrandTypeAttribute(string type)
        {
            Type = type;
        }
    }
}
