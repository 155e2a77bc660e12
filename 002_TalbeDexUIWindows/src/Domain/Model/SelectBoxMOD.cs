/*
 * Id and description pair for a selection list.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SelectBoxMOD
    {

        public SelectBoxMOD()
        {
        }

        public SelectBoxMOD(string id, string desc)
        {
            Id = id;
            Desc = desc;
        }

        public string Id { get; set; }
        public string Desc { get; set; }

        /// <summary>
        /// Lists that show items through ToString display Desc instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return Desc;
        }

    }
}
