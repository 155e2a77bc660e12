/*
 * Holds a single Risky value as text in a plain backing field.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class RiskMOD
    {
        private string _risky;

        public string Risky
        {
            get { return _risky; }
            set { _risky = value; }
        }
    }
}
