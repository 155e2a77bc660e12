/*
 * Integrator field names with implicit values from 0 to 2.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public enum IntegratorFieldEnum
    {
        SitefId,
        VespagueUser,
        VespaguePass
    }
}
