/*
 * Tags a field with the name of a target field, set once and read through Field.
 */
using System;

namespace TalbeDex.Integrator.DalsaTra
{
    [AttributeUsage(System.AttributeTargets.Field)]
    class SaveAttribute : Attribute
    {
        public string Field { get; private set; }

        public SaveAttribute( string field )
        {
            this.Field = field;

        }
    }
}
