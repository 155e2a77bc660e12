namespace TalbeDex.UI.Windows.Helper.Classes
{
    /// <summary>
    /// A query string entry for HttpHelper: Parent is the key, or the prefix of the keys when Obj
    /// is an object whose properties are expanded. Obj may be a leaf value, a collection or an
    /// object.
    /// </summary>
    public class QueryObject
    {
        public QueryObject(string parent, object obj)
        {
            Parent = parent;
            Obj = obj;
        }

        public string Parent { get; set; }

        public object Obj { get; set; }
    }
}
