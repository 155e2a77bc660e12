/*
 * Tracks one exchange for the Sitef function it was created with. Each UpdateIntegratorState call
 * moves the current message into the previous slot and matches the new buffer text to a
 * MessageEnum. It then takes the integrator state from that member's StateAttribute.
 */
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using System;

namespace TalbeDex.Integrator.DalsaTra
{
    class CommunicationData
    {
        /// <summary>
        /// Função Sitef que foi chamada no SitefIntegrator
        /// </summary>
        public SitefIntegratorFunctionEnum Funcao { get; set; }
        public IntegratorStateEnum State { get; set; }

        public short MinBufferSize { get; set; }
        public short MaxBufferSize { get; set; }

        public MessageEnum CurrentMessage { get; set; }
        public string CurrentMessageValue { get; set; }

        public MessageEnum? PreviousMessage { get; set; }
        public string PreviousMessageValue { get; set; }

        public FieldTypeEnum FieldType { get; set; }

        public TransactionData Transaction { get; set; }

        public CommunicationData( SitefIntegratorFunctionEnum funcao )
        {
            this.Funcao = funcao;
        }

        public void UpdateIntegratorState( FieldTypeEnum fieldTypeEnum, string bufferContent, short minSize, short maxSize )
        {
            // Copied before being overwritten, so Previous* describe the prior update; on the
            // first update they hold the default CurrentMessage and a null value.
            this.PreviousMessage = this.CurrentMessage;
            this.PreviousMessageValue = this.CurrentMessageValue;

            this.FieldType = fieldTypeEnum;
            this.CurrentMessageValue = bufferContent;

            // Stays UnknownMessage when the buffer is null or empty; otherwise the upper-cased
            // text is matched against the enum patterns.
            MessageEnum parsedEnum = MessageEnum.UnknownMessage;

            if ( !string.IsNullOrEmpty( bufferContent ) )
                EnumExtensions.TryGetEnumFromPattern( bufferContent.ToUpper(), out parsedEnum );

            this.CurrentMessage = parsedEnum;
            var memberInfos = typeof( MessageEnum ).GetMember( parsedEnum.ToString() );
            // Both [0] indexes need the member to be named and to carry a StateAttribute,
            // including UnknownMessage; otherwise this throws.
            var stateAtt = (Core.Attributes.StateAttribute)memberInfos[0].GetCustomAttributes( typeof( Core.Attributes.StateAttribute ), false )[0];
            this.State = stateAtt.State;

            this.MinBufferSize = minSize;
            this.MaxBufferSize = maxSize;
        }
    }
}
