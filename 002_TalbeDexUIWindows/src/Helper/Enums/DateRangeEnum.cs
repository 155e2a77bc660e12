/*
 * Date range choices, each labelled by an I18n MessagesEnum key; values are implicit, so Today is
 * 0.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum DateRangeEnum
    {
        [I18n(MessagesEnum.Today)]
        Today,

        [I18n(MessagesEnum.Yesterday)]
        Yesterday,

        [I18n(MessagesEnum.LastSevenDays)]
        LastSevenDays,

        [I18n(MessagesEnum.CurrentMonth)]
        CurrentMonth,

        [I18n(MessagesEnum.LastMonth)]
        LastMonth,

        /// <summary>
        /// Tomorrow is 5 and sits between the past ranges and the future ones.
        /// </summary>
        [I18n(MessagesEnum.Tomorrow)]
        Tomorrow,

        [I18n(MessagesEnum.NextSevenDays)]
        NextSevenDays,

        [I18n(MessagesEnum.NextMonth)]
        NextMonth
    }
};
