/*
 * Same names and values as RecurrenceTypeEnum, plus I18n labels.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum RecurrenceType
    {
        [I18n(MessagesEnum.Monthly)]
        MONTHLY = 1,

        [I18n(MessagesEnum.Flexible)]
        FLEXIBLE = 2
    };

}
