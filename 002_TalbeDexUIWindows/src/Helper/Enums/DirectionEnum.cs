/*
 * Sort direction; the DSC member's Description text is DESC, not DSC.
 */
using System.ComponentModel;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum DirectionEnum
    {
        [Description("ASC")]
        ASC,

        [Description("DESC")]
        DSC
    }
};
