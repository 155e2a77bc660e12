/*
 * Revenue payment categories with I18n labels. None (0) has no Description, while Cash to
 * ONE_TIME_PAYMENT (1 to 7) each carry a snake-case Description text, such as revenue_money for
 * Cash.
 */
using System.ComponentModel;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum RevenueCategoryEnum
    {

        /// <summary>
        /// None is labelled AllPaymentMethods.
        /// </summary>
        [I18n(MessagesEnum.AllPaymentMethods)]
        None = 0,

        [I18n(MessagesEnum.Cash)]
        [Description("revenue_money")]
        Cash = 1,

        /// <summary>
        /// Check takes the BankCheck label and the revenue_check text.
        /// </summary>
        [I18n(MessagesEnum.BankCheck)]
        [Description("revenue_check")]
        Check = 2,

        [I18n(MessagesEnum.SaudeService)]
        [Description("revenue_saude")]
        SaudeService = 3,

        [I18n(MessagesEnum.HealthInsurance)]
        [Description("revenue_health_insurance")]
        HealthInsurance = 4,

        [I18n(MessagesEnum.BankSlip)]
        [Description("revenue_bank_slip")]
        BankSlip = 5,

        [I18n(MessagesEnum.OtherProcessor)]
        [Description("revenue_other_processor")]
        OtherProcessor = 6,

        /// <summary>
        /// Its installments keep the values and dates as entered (RevenueMOD).
        /// </summary>
        [I18n(MessagesEnum.OneTimePayment)]
        [Description("revenue_one_time_payment")]
        ONE_TIME_PAYMENT = 7
    }

}
