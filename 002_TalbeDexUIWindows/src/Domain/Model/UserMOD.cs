/*
 * User holding only a name, stored through a plain backing field.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public sealed class UserMOD 
    {
        private string _name;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

    }
}
