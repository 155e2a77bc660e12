/*
 * Tags a field with the name of a formatting method, set once and read through Method.
 */
using System;

namespace TalbeDex.Integrator.DalsaTra
{
    [AttributeUsage(System.AttributeTargets.Field)]
    class FormatAttribute : Attribute
    {
        public string Method { get; private set; }

        public FormatAttribute( string method )
        {
            this.Method = method;

        }
    }
}
