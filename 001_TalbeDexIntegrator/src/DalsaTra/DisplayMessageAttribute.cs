/*
 * Tags a field with a message text, set once by the constructor and read through Message.
 */
using System;

namespace TalbeDex.Integrator.DalsaTra
{
    [AttributeUsage(System.AttributeTargets.Field)]
    class DisplayMessageAttribute : Attribute
    {
        public string Message { get; private set; }

        public DisplayMessageAttribute( string message )
        {
            this.Message = message;

        }
    }
}
