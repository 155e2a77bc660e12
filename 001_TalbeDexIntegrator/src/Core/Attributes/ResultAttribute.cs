/*
 * Tags an enum member with an integrator result and an operation status, which defaults to None.
 * IntegratorResult.Builder.addRetorno reads it from ReturnCodeEnum values.
 */
using TalbeDex.Integrator.Core.Enums;
using System;

namespace TalbeDex.Integrator.Core.Attributes
{
    [AttributeUsageAttribute(AttributeTargets.All)]
    class ResultAttribute : Attribute
    {
        public IntegratorResultEnum Result;
        public OperationStatusEnum Status;

        public ResultAttribute(IntegratorResultEnum result, OperationStatusEnum status = OperationStatusEnum.None)
        {
            Result = result;
            Status = status;
        }
    }
}
