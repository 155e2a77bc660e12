using System;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// The sort field and direction a transaction search order stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TransactionSearchOrderAttribute : Attribute
    {
        public TransactionSortEnum Sort { get; private set; }

        public DirectionEnum Direction { get; private set; }

        public TransactionSearchOrderAttribute(TransactionSortEnum sort, DirectionEnum direction)
        {
            Sort = sort;
            Direction = direction;
        }
    }
}
