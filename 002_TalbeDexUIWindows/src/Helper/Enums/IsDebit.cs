using System;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// Marks a payment brand as debit. The name has no Attribute suffix, as its callers use it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class IsDebit : Attribute
    {
        public bool Debit { get; private set; }

        public IsDebit(bool debit)
        {
            Debit = debit;
        }
    }
}
