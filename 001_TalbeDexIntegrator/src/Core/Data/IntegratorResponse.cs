using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.Core.Helper;
using TalbeDex.Integrator.DalsaTra;
using log4net;

namespace TalbeDex.Integrator.Core.Data
{
    /// <summary>
    /// Common shape of what the integrator hands back. The translated Message is meant for program
    /// logic, and GatewayMessage keeps the raw text for tracing.
    /// </summary>
    public abstract class IntegratorResponse
    {
        /// <summary>
        /// Mensagem traduzida recebida. Exemplo: RESULT_ERROR
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Mensagem pura recebida pelo gateway para fins de debug e acompanhamento das respostas.
        /// </summary>
        public string GatewayMessage { get; set; }
        /// <summary>
        /// Caso necessario uma mensagem extra para maior esclarecimento de erros, usar esta variavel.
        /// </summary>
        public string GatewayMessageExtra { get; set; }
        /// <summary>
        /// This can be null when the operation produced no transaction data.
        /// </summary>
        public TransactionResult Transaction { get; set; }
    }
}
