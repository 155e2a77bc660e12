/*
 * Wrapper for a single user token string.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class UserTokenMOD
    {
        public string UserToken { get; set; }
    }
}
