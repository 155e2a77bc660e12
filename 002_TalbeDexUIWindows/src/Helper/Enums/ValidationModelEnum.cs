/*
 * Validation scope choices VIEW, LOGIC and BOTH, valued 0, 1 and 2.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum ValidationModelEnum
    {
        VIEW, LOGIC, BOTH
    };
}
