/*
 * Font size options for direct printing, each with an I18n label; the last three have explicit
 * numbers.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum DirectPrinterFontSizeEnum
    {
        [I18n(MessagesEnum.Normal)]
        Normal,

        [I18n(MessagesEnum.Condensed)]
        Condensed,

        /// <summary>
        /// 48 holds the bits of both DoubleHeigth and DoubleWidth.
        /// </summary>
        [I18n(MessagesEnum.Double)]
        Double = 48, //32 + 16

        [I18n(MessagesEnum.DoubleHeigth)]
        DoubleHeigth = 16,

        [I18n(MessagesEnum.DoubleWidth)]
        DoubleWidth = 32
    }

}
