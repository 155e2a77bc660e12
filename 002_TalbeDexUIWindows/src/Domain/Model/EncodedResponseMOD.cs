/*
 * Adds content text and its encoding name to the inherited ErrorMOD fields.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class EncodedResponseMOD : ErrorMOD
    {
        public string Encoding { get; set; }
        public string Content { get; set; }
    }
}
