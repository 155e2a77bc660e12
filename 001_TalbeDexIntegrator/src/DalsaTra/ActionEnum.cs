/*
 * Three actions numbered implicitly: Show 0, Save 1, Hide 2.
 */
namespace TalbeDex.Integrator.DalsaTra
{
    public enum ActionEnum
    {
        Show,
        Save,
        Hide
    }
}
