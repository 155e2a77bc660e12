/*
 * Passes when the value is null, not a sequence, or empty, or when every element's stored IsValid
 * is true; elements are not re-validated.
 */
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace TalbeDex.UI.Windows.Domain.Model
{
    internal class RecursiveValidate : ValidationAttribute
    {
        public override Boolean IsValid(Object value)
        {
            var list = value as IEnumerable;
            Boolean valid = true;

            if (list != null)
            {
                // Each element is cast to ModelBase, so an element of any other type throws.
                foreach (ModelBase m in list)
                {
                    valid &= m.IsValid;
                }
            }

            return valid;
        }
    }
}
