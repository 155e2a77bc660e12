/*
 * Attribute for any target holding one product text per acquirer, Cielo and Rede, set as named
 * arguments.
 */
using System;
using System.Linq;

namespace TalbeDex.Integrator.DalsaTra
{
    [AttributeUsage(AttributeTargets.All)]
    class SitefProductAttribute : Attribute
    {
        public SitefProductAttribute() { }

        public string Cielo { get; set; }

        public string Rede { get; set; }

    }
}
