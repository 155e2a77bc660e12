/*
 * Tags a member with an IntegratorStateEnum value, which can be read back through attribute
 * reflection such as GetAttribute.
 */
using TalbeDex.Integrator.Core.Enums;
using System;

namespace TalbeDex.Integrator.Core.Attributes
{
    [AttributeUsageAttribute(AttributeTargets.All)]
    class StateAttribute : Attribute
    {
        public IntegratorStateEnum State;

        public StateAttribute(IntegratorStateEnum state)
        {
            State = state;
        }
    }
}
