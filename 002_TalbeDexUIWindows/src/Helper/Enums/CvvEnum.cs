/*
 * Two CVV states with explicit values, where Inexistent is 0, the enum's default.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum CvvEnum
    {
        Inexistent = 0, 
        Unreadable = 1
    }
}
