using TalbeDex.Integrator.Core.Attributes;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.Core.Helper;
using System;
using System.ComponentModel.DataAnnotations;

namespace TalbeDex.Integrator.Core.Data
{
    /// <summary>
    /// Dados da transacao
    /// </summary>
    public class TransactionData
    {
        /// <summary>
        /// Identificador da transação no sistema de origem.
        /// </summary>
        [StringLength(20)]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Valor da transação em centavos. Nota: não enviar em decimal, como: a transação de R$ 21,43. Deverá ser enviado o valor de 2143. 
        /// </summary>
        [Range(typeof(decimal), "0", "4294967296.0")]
        public decimal Value { get; set; }

        /// <summary>
        /// Número de parcelas para pagamento à vista parcelado ou Pré-Datado
        /// </summary>
        [Range(0, 99)]
        public int Installments { get; set; }

        /// <summary>
        /// Codigo da Rede de cartao.
        /// </summary>
        public CardNetworkEnum CardNetwork { get; set; }

        /// <summary>
        /// Codigo da Adquirente.
        /// </summary>
        public AcquirerEnum Acquirer { get; set; }

        /// <summary>
        /// Tipo do Cartao.
        /// </summary>
        public CardTypeEnum CardType { get; set; }

        /// <summary>
        /// Identificador do operador que está realizando a transação.
        ///  Por exemplo: Caixa101, 00455, etc.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string TransactionOperator { get; set; }

		/// <summary>
		/// Número de sequencia desta transação. Este número normalmente é definido 
		/// pela rotina de controle que está efetuando esta transação.
		/// </summary>
		[Range(0, 999999)]
        public int Sequential { get; set; }

		/// <summary>
		/// Indica se esta transação é de teste.
		/// </summary>
		public bool IsTest { get; set; }

		/// <summary>
		/// Informa se a venda é do proprio estabelecimento, nao gerando cupons fiscais.
		/// </summary>
		public bool IsMenuSale { get; set; }

        /// <summary>
        /// Documento do CPF do estabelecimento que está efetuando a transação
        /// </summary>
        [StringLength(14)]
        public string DocNumber { get; set; }
        /// <summary>
        /// Vendedor da VBanca
        /// </summary>
        [StringLength(20)]
        public string VesPagueUser { get; set; }
        /// <summary>
        /// Senha do vendedor da VBanca
        /// </summary>
        [StringLength(20)]
        public string VesPaguePassword { get; set; }
        /// <summary>
        /// A data da transação realizada. 
        /// Ela é utilizada na rotina de Reimpressão de Cupom, como forma de identificar a venda que se está em questão.
        /// </summary>
        public DateTime? Date { get;set;}

        /// <summary>
        /// Numero Autorizacao - O campo Numero de autorizacao ou autorizacao da venda podera ser obrigatorio
        /// caso da captura online pois em alguns estabelecimentos pode ocorrer de fazer as vendas offline.
        /// Ou seja, durante o dia as vendas ficam guardadas no sistema para no final do dia o cliente
        /// fazer a captura de todas transações. Isso pode acontecer em provedores de celular como RECARGA PAY.
        /// </summary>
        [StringLength(50)]
        public string AuthorizationNumber { get; set; }

        /// <summary>
        /// Retorna a data da venda no formato yyyyMMdd
        /// </summary>
        /// <returns>Data da venda formatada no formato yyyyMMdd</returns>
        public string GetFiscalDate()
        {
            // Returns null when no date is set, so callers must handle a missing fiscal date.
            // Example: a sale on 5 March 2024 becomes "20240305".
            return Date == null ? null : Date.Value.ToString(DateHelper.SHORT_DATE_INVERTED_COMPACT_FORMAT);
        }
    }
}
