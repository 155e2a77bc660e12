/*
 * Snapshot of the interactive flow taken from a CommunicationData: the current and previous raw
 * messages, the integrator state and the min/max input length.
 */
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.DalsaTra;

namespace TalbeDex.Integrator.Core.Data
{
    public class IntegratorState : IntegratorResponse
    {
        public IntegratorStateEnum State { get; set; }
        public short MinBufferSize { get; set; }
        public short MaxBufferSize { get; set; }

        internal IntegratorState()
        { }

        internal IntegratorState(CommunicationData communicationData)
        {
            // A known message is reported by its enum name, while UnknownMessage falls back to the
            // raw value, so the placeholder name never reaches the caller.
            Message = communicationData.CurrentMessage.Equals(MessageEnum.UnknownMessage) ? communicationData.CurrentMessageValue : communicationData.CurrentMessage.ToString();
            GatewayMessage = communicationData.CurrentMessageValue;
            GatewayMessageExtra = communicationData.PreviousMessageValue;
            State = communicationData.State;
            MinBufferSize = communicationData.MinBufferSize;
            MaxBufferSize = communicationData.MaxBufferSize;
        }
    }
}
