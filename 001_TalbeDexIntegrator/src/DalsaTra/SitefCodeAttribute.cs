/*
 * Attaches a Sitef code to a target; the converters compare it with input stripped of leading
 * zeros.
 */
using System;
using System.Linq;

namespace TalbeDex.Integrator.DalsaTra
{
    [AttributeUsage(AttributeTargets.All)]
    class SitefCodeAttribute : Attribute
    {
        public SitefCodeAttribute( string code )
        {
            this.Code = code;
        }

        public string Code { get; set; }
    }
}
