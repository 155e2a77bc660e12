/*
 * Tags a field with the name of a conversion method, kept as text in Method.
 */
using System;

namespace TalbeDex.Integrator.DalsaTra
{
    [AttributeUsage(System.AttributeTargets.Field)]
    class ConvertAttribute : Attribute
    {
        public string Method { get; private set; }

        public ConvertAttribute( string method )
        {
            this.Method = method;

        }
    }
}
