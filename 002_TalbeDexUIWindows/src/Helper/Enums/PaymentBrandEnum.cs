/*
 * Card and payment brands with explicit numbers, each carrying a PaymentBrandLogoPath and, for
 * some, IsDebit(true). The paths are WPF pack URIs into the View/Images/PaymentBrand folder of the
 * TalbeDex.UI.Windows assembly, so an image that is renamed or moved there must be renamed here
 * too. Several credit and debit variants share one image.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// The numbers have gaps (8, 12, 14 and 22 to 24 are unassigned, and nothing lies between 28
    /// and PIX at 98), so an int cast from outside can give a value with no name; Enum.IsDefined
    /// tells the two cases apart.
    /// </summary>
    public enum PaymentBrandEnum : int
    {
        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/visa.png")]
        VISA_CREDITO = 1,

        /// <summary>
        /// Only VISA_ELECTRON, MAESTRO, BANRISUL and ELO_DEBITO carry IsDebit(true); any other
        /// member has no IsDebit attribute at all, rather than IsDebit(false).
        /// </summary>
        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/visa_electron.png")]
        [IsDebit(true)]
        VISA_ELECTRON = 2,


        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/master.png")]
        MASTERCARD = 3,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/master_maestro.png")]
        [IsDebit(true)]
        MAESTRO = 4,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/amex.png")]
        AMEX = 5,


        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/diners.png")]

        DINERS = 6,


        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/hipercard.png")]

        HIPERCARD = 7,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/sorocred.png")]

        SOROCRED = 9,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/banrisul.png")]
        [IsDebit(true)]
        BANRISUL = 10,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/elo.png")]
        ELO = 11,

        /// <summary>
        /// ELO_DEBITO reuses elo.png, just as BANESCARD_DEBITO, CABAL_DEBITO and HIPER_DEBITO reuse
        /// the images of their credit namesakes.
        /// </summary>
        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/elo.png")]
        [IsDebit(true)]
        ELO_DEBITO = 13,

        /// <summary>
        /// hiper.png is a separate image from HIPERCARD's hipercard.png.
        /// </summary>
        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/hiper.png")]
        HIPER = 15,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/agiplan.png")]
        AGIPLAN = 16,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/banescard.png")]
        BANESCARD = 17,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/credz.png")]
        CREDZ = 18,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/jcb.png")]

        JCB = 19,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/cabal.png")]

        CABAL = 20,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/mais.png")]

        MAIS = 21,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/banescard.png")]
        BANESCARD_DEBITO = 25,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/cabal.png")]

        CABAL_DEBITO = 26,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/hiper.png")]
        HIPER_DEBITO = 27,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/redeshop.png")]
        REDESHOP = 28,

        /// <summary>
        /// PIX and OTHER stand at 98 and 99, far above the card range, which ends at 28.
        /// </summary>
        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/pix.png")]
        PIX = 98,

        [PaymentBrandLogoPath("/TalbeDex.UI.Windows;component/View/Images/PaymentBrand/other.png")]
        OTHER = 99
    }
}
