/*
 * Describes the shared application state. It holds session tokens and user details, merchant
 * flags, the integrator in use and the terminal id. It also holds pending buffered transactions,
 * remote transactions, device and dialog settings, and the Pix merchant configuration.
 */
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper.Printer;
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Helper
{
    public interface IPropertiesHelper
    {
        string Token { get; set; }
        string LastLogin { get; set; }
        string UserName { get; set; }
        string MerchantName { get; set; }
        List<FunctionMOD> Functions { get; set; }
        bool TreasureEnabled { get; set; }
        bool HasCatalog { get; set; }
        string PersonType { get; set; }
        IntegratorEnum Integrator { get; set; }
        string VespaguePass { get; set; }
        string VespagueUser { get; set; }
        string CompanyBillDescription { get; set; }
        string BillName { get; set; }
        bool PendingActivation { get; set; }
        bool HasTypedSale { get; set; }
        string TerminalId { get; set; }
        /// <summary>
        /// Pending buffered transactions, each tagged Print or Close by BufferDataDTO.
        /// </summary>
        List<BufferDataDTO> PendingTransactions { get; set; }
        PrinterSettings PrinterSettings { get; set; }
        BootSettings BootSettings { get; set; }
        AlwaysMinimizeSettings AlwaysMinimizeSettings { get; set; }
        PixActivationDialogSettings PixActivationDialogSettings { get; set; }
        /// <summary>
        /// ReceiptTest has only a getter, so callers cannot assign it.
        /// </summary>
        string ReceiptTest { get; }
        List<RemoteTransactionDataDTO> RemoteTransactions { get; set; }
		string TlsToken { get; set; }
		string AccessToken { get; set; }
        /// <summary>
        /// Same type that IPixServiceREP.GetPixMerchantConfigAsync returns.
        /// </summary>
        PixMerchantConfigMOD PixMerchantConfig { get; set; }
    }
}
