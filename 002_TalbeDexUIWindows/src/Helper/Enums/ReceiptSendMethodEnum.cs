/*
 * Receipt delivery choices numbered 1 to 4, with AlwaysAsk at 1; 0 names no member.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum ReceiptSendMethodEnum
    {
        [I18n(MessagesEnum.AlwaysAsk)]
        AlwaysAsk = 1,

        [I18n(MessagesEnum.Print)]
        Print = 2,

        [I18n(MessagesEnum.Email)]
        Email = 3,

        [I18n(MessagesEnum.Sms)]
        Sms = 4
    }
}
