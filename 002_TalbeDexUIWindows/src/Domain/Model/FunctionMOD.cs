/*
 * Data holder carrying a single code string, with no logic.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class FunctionMOD
    {
        public string Code { get; set; }

        public FunctionMOD() { }
    }
}
