/*
 * Access token, id token and their expiration date, all held as text.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class UserAccessTokenMOD
    {
        public string AccessToken { get; set; }

        public string IdToken { get; set; }

        public string ExpirationDate { get; set; }
    }
}
