namespace TalbeDex.Integrator.Core.Data
{
    /// <summary>
    /// Store and connection setup passed when the terminal client is configured. The address fields
    /// print on the voucher, which is why accents must be left out.
    /// </summary>
    public class InitData
    {
        /// <summary>
        /// Port and Host are the local client connection settings. ServerHost and ServerPort point
        /// at the SiTef server.
        /// </summary>
        public int Port { get; set; }
        public string Host { get; set; }
        public string TerminalId { get; set; }
        public string ServerHost { get; set; }
        public int ServerPort { get; set; }
        public string StoreId { get; set; }

        /// <summary>
        /// Atualiza o timeout do POS (em segundos). Usado até a chamada da protocol ativar setApiTimeout.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Define o provedor TEF (Redecard, Tecban, Pago).
        /// </summary>
        public string Acquirer { get; set; }

        /// <summary>
        /// Nome da loja (sem os acentos) usado na elaboração do comprovante. Nome fantasia
        /// </summary>
        public string FantasyName { get; set; }

        /// <summary>
        /// Nome da loja (sem os acentos) usado na elaboração do comprovante. Nome PV
        /// </summary>
        public string PvBillName { get; set; }

        /// <summary>
        /// Endereço da loja (sem os acentos) usado na elaboração do comprovante.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Cidade da loja (sem os acentos) usado na elaboração do comprovante.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Sigla do Estado da loja, como SP ou RJ, usado na elaboração do comprovante.
        /// </summary>
        public string Uf { get; set; }

        /// <summary>
        /// País da loja (sem os acentos) usado na elaboração do comprovante.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// CEP da loja usado na elaboração do comprovante.
        /// </summary>
        public string ZipCode { get; set; }

        /// <summary>
        /// Código do tipo de negócio da loja.
        /// </summary>
        public string MCC { get; set; }

        /// <summary>
        /// Número do CNPJ ou CPF do estabelecimento com máscara.
        /// </summary>
        public string Document { get; set; }

        /// <summary>
        /// Telefone do estabelecimento.
        /// </summary>
        public string Phone { get; set; }

		/// <summary>
		/// Identificação do dado da matriz que este estabelecimento está vinculado.
		/// </summary>
		public string SubAcquirerDataId { get; set; }

		/// <summary>
		/// Email do estabelecimento.
		/// </summary>
		public string Email { get; set; }

		/// <summary>
		/// Utilizado em SubMerchant (comércio eletrônico), podendo ser usado em outros casos. 
		/// Nome completo do estabelecimento no momento da transação. 
		/// Não é necessário enviar em transações comuns, apenas utilizado caso o campo NomeLoja 
		/// possua um nome reduzido ou para informar nome dinâmico (ex.: Uber).
		/// </summary>
		public string FullMerchantName { get; set; }

		/// <summary>
		/// Tipo do estabelecimento (utilizado em SubMerchant (comércio eletrônico), podendo ser usado em outros casos)
		/// </summary>
		public string MerchantType { get; set; }

		/// <summary>
		/// Código atribuído pela adquirente ao sub-estabelecimento (utilizado em SubMerchant (comércio eletrônico), podendo ser usado em outros casos)
		/// </summary>
		public string MerchantCode { get; set; }

		/// <summary>
		/// Informa se é uma transação de multi-banco, marketplace "um lojista contendo diversos submarchent"
		/// </summary>
		public bool IsSubMerchant { get; set; }

		/// <summary>
		/// Token de acesso TLS
		/// </summary>
		public string TlsToken { get; set; }
    }
}
