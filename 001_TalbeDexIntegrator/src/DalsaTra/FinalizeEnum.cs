/*
 * Backed by short to match the confirma argument of the finalize call: Confirm 1, Reverse 0.
 */
namespace TalbeDex.Integrator.DalsaTra
{
    public enum FinalizeEnum : short
    {
        Confirm = 1,
        Reverse = 0
    }
}
