using System;
using System.Runtime.Serialization;
using TalbeDex.Integrator.Core.Enums;

namespace TalbeDex.Integrator.Vbi
{
    /// <summary>
    /// Relaciona erros conhecidos que podem ocorrer durante uma operacao da biblioteca. 
    /// Esta exception nao eh lancada pois esta definida para ser enviada como retorno do 
    /// metodo, sendo assim, o programa principal deverah tratar os retornos esperados.
    /// </summary>
    public class IntegratorException : Exception, ISerializable
    {
        /// <summary>
        /// Carries the operation status so the main program can treat this as a returned result
        /// instead of a thrown exception.
        /// </summary>
        public OperationStatusEnum Status { get; set; }
        public string GatewayMessage { get; set; }

        public IntegratorException(string message, OperationStatusEnum status) : base(message)
        {
            Status = status;
        }

        /// <summary>
        /// The gateway text is kept apart from the exception message for tracing. The two-argument
        /// constructor leaves it null.
        /// </summary>
        public IntegratorException(string message, OperationStatusEnum status, string gatewayMessage) : base(message)
        {
            GatewayMessage = gatewayMessage;
            Status = status;
        }
    }
}
