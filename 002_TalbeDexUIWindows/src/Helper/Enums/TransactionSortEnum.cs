/*
 * Transaction sort fields, with the Description texts date, name and value.
 */
using System.ComponentModel;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum TransactionSortEnum
    {
        [Description("date")]
        DATE,

        [Description("name")]
        NAME,

        [Description("value")]
        VALUE
    };
}
