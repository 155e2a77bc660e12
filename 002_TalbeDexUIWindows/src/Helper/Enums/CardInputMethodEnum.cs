/*
 * Card entry methods numbered from 1, so the default value 0 is not a member.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum CardInputMethodEnum
    {
        MagneticOrChip = 1,
        Typed = 2
    }
}
