/*
 * Maps acquirer numbers to names. 10 is not a member, so Enum.IsDefined rejects it.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum AcquirerJavaEnum
    {
        CIELO = 1,
        REDECARD = 2,
        GETNET = 3,
        DIRECAO = 4,
        HIPERCARD = 5,
        AURA = 6,
        SOROCRED = 7,
        BANRISUL = 8,
        AMEX = 9,
        STONE = 11
    }
}
