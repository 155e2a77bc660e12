namespace TalbeDex.UI.Windows.Helper.Classes
{
    /// <summary>
    /// An enum value and its translated label, as EnumerationExtension lists them; ToString returns
    /// Desc so the box shows it.
    /// </summary>
    public class ComboboxItem
    {
        public object Value { get; set; }

        public string Desc { get; set; }

        public override string ToString()
        {
            return Desc;
        }
    }
}
