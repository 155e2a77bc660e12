/*
 * Same names and values as RecurrenceType but without labels, so an int cast maps each member to
 * its namesake.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum RecurrenceTypeEnum
    {
        MONTHLY = 1,
        FLEXIBLE = 2
    }
}
