// Stand-in for DataAnnotationsExtensions' MinAttribute: a value is valid when it is at least the minimum.
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace DataAnnotationsExtensions
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class MinAttribute : ValidationAttribute
    {
        private readonly double _min;

        public MinAttribute(int min) : this((double)min)
        {
        }

        public MinAttribute(double min)
        {
            _min = min;
        }

        /// <summary>Null is left to [Required]; any other value must be a number not below the minimum.</summary>
        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return true;
            }
            double number;
            if (!double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }
            return number >= _min;
        }
    }
}
