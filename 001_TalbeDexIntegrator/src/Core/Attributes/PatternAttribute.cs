/*
 * Marks enum fields with a regular expression that TryGetEnumFromPattern matches against input
 * text, ignoring case.
 */
using System;

namespace TalbeDex.Integrator.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    class PatternAttribute : Attribute
    {
        public string Pattern { get; private set; }

        public PatternAttribute(string pattern)
        {
            Pattern = pattern;
        }
    }
}
