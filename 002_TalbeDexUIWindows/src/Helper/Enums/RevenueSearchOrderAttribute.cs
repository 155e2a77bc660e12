using System;

namespace TalbeDex.UI.Windows.Helper.Enums
{
    /// <summary>
    /// The sort field and direction a revenue search order stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RevenueSearchOrderAttribute : Attribute
    {
        public RevenueSortEnum Sort { get; private set; }

        public DirectionEnum Direction { get; private set; }

        public RevenueSearchOrderAttribute(RevenueSortEnum sort, DirectionEnum direction)
        {
            Sort = sort;
            Direction = direction;
        }
    }
}
