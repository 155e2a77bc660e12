/*
 * Option in a transaction category list, with a Desc shown to users, a Value and the name of the
 * category it belongs to.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class CategoryOptionMOD
    {
        public CategoryOptionMOD(string categoryName, string desc, string value)
        {
            CategoryName = categoryName;
            Desc = desc;
            Value = value;
        }

        public CategoryOptionMOD()
        {
        }

        public string Desc { get; set; }

        public string Value { get; set; }

        public string CategoryName { get; set; }

        /// <summary>
        /// Computed on each read. With a CategoryName, even an empty one, Desc is combined with it
        /// through the localized CategoryOptionFormat; with a null CategoryName it is just Desc.
        /// </summary>
        public string Label
        {
            get
            {
                if (CategoryName != null)
                {
                    return string.Format(Helper.I18n.StringFormats.CategoryOptionFormat, CategoryName, Desc);
                }
                return Desc;
            }
        }
    }
}
