/*
 * Tags a buffered transaction, with Print as 0 and Close as 1 by default numbering.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum BufferType
    {
        Print,
        Close
    }
}
