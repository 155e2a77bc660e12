/*
 * Notification identifiers for dialog, flyout, login and window events, implicitly numbered 0 to
 * 6.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum NotificationMessageEnum
    {
        CLOSE_DIALOG,
        CLOSE_RECEIPT_FLYOUT,
        SHOW_BOTTOM_FLYOUT,
        SHOW_RECEIPT_FLYOUT,
        LOGIN_ERROR,
        LOGIN,
        OPEN_APPLICATION_WINDOW
    }

}
