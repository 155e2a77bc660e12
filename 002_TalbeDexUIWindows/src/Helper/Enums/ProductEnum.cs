/*
 * Product channels numbered 1 to 6, each with an I18n label; default(ProductEnum), which is 0,
 * names no member.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum ProductEnum
    {
        [I18n(MessagesEnum.Pinpad)]
        PINPAD_PC = 1,
        [I18n(MessagesEnum.EcommerceWeb)]
        ECOMMERCE_WEB = 2,
        [I18n(MessagesEnum.Invite)]
        INVITE = 3,
        [I18n(MessagesEnum.VirtualStore)]
        VIRTUAL_STORE = 4,
        [I18n(MessagesEnum.PinpadMobile)]
        PINPAD_MOBILE = 5,
        [I18n(MessagesEnum.EcommerceMobile)]
        ECOMMERCE_MOBILE = 6
    };
}
