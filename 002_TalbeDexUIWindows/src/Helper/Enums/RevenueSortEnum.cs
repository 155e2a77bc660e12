/*
 * Revenue sort fields; Description holds each field's text, with clientName for NAME.
 */
using System.ComponentModel;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum RevenueSortEnum
    {
        [Description("date")]
        DATE,

        [Description("clientName")]
        NAME,

        [Description("value")]
        VALUE
    };
}
