/*
 * Keeps session values and settings in the Akavache caches and exposes each one as a property
 * whose getter and setter block until the cache call finishes. Tokens, credentials, lists and
 * merchant flags go to the encrypted Secure cache, and the other settings go to the LocalMachine
 * cache. Reads and writes go through four private static helpers, or through inline Task.Run
 * blocks where empty input should delete the key. Secure reads turn any failure into the type's
 * default. LocalMachine reads throw instead, and the settings-object getters rely on that to
 * create and store a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Akavache;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Printer;
using log4net;

namespace TalbeDex.UI.Windows.Helper
{
    public class PropertiesHelper : IPropertiesHelper
    {
        /// <summary>
        /// The logger is named after the declaring type, found through reflection.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Static, so code without an instance reads and writes the same "Token" key that the
        /// instance property Token uses.
        /// </summary>
        public static string TokenStatic
        {
            get { return GetSecureProperty<string>("Token"); }
            set { BlockingSetSecureProperty<string>("Token", value); }
        }

        public string Token
        {
            get { return TokenStatic; }
            set { TokenStatic = value; }
        }

        public string LastLogin
        {
            get { return GetSecureProperty<string>("LastLogin"); }
            set { BlockingSetSecureProperty<string>("LastLogin", value); }
        }

        public string UserName
        {
            get { return GetSecureProperty<string>("UserName"); }
            set { BlockingSetSecureProperty<string>("UserName", value); }
        }

        public string MerchantName
        {
            get { return GetSecureProperty<string>("MerchantName"); }
            set { BlockingSetSecureProperty<string>("MerchantName", value); }
        }

        public List<FunctionMOD> Functions
        {
            // A missing key gives null from GetSecureProperty, so callers always get a list; a
            // missing key and an empty list read the same.
            get { return GetSecureProperty<List<FunctionMOD>>("Functions") ?? new List<FunctionMOD>(); }
            set {
                // The work runs on a pool thread and is waited on, so the setter only returns once
                // the cache write or removal is done.
                Task.Run(async () =>
                {
                    // A null or empty list is not stored; the key is removed instead. A later read
                    // then comes back as a new empty list.
                    if (value != null && value.Any())
                    {
                        await BlobCache.Secure.InsertObject("Functions", value, null);
                    }
                    else
                    {
                        await BlobCache.Secure.InvalidateObject<List<FunctionMOD>>("Functions");
                    }
                }).Wait();
            }
        }
        public bool TreasureEnabled
        {
            // A missing key reads as false, because GetSecureProperty returns default(bool).
            get { return GetSecureProperty<bool>("TreasureEnabled"); }
            set { BlockingSetSecureProperty<bool>("TreasureEnabled", value); }
        }

        public bool HasCatalog
        {
            get { return GetSecureProperty<bool>("HasCatalog"); }
            set { BlockingSetSecureProperty<bool>("HasCatalog", value); }
        }
        public string PersonType
        {
            // LocalMachine read: a missing key is not caught, so the caller gets an
            // AggregateException.
            get { return GetUserProperty<string>("personType"); }
            set { BlockingSetUserProperty<string>("personType", value); }
        }

        public IntegratorEnum Integrator
        {
            // Stored under "CurrentIntegrator" in the LocalMachine cache, not under the property
            // name.
            get { return GetUserProperty<IntegratorEnum>("CurrentIntegrator"); }
            set { BlockingSetUserProperty<IntegratorEnum>("CurrentIntegrator", value); }
        }

        /// <summary>
        /// Kept in the secure cache, as the token is; a copy saved in the local cache is removed.
        /// </summary>
        public string VespaguePass
        {
            get { return GetSecureProperty<string>("VespaguePass"); }
            set
            {
                BlockingSetSecureProperty<string>("VespaguePass", value);
                // This runs after the secure write on every set, and the call blocks until the
                // removal is done.
                Task.Run(async () => await BlobCache.LocalMachine.InvalidateObject<string>("VespaguePass")).Wait();
            }
        }

        public string VespagueUser
        {
            get { return GetUserProperty<string>("VespagueUser"); }
            set { BlockingSetUserProperty<string>("VespagueUser", value); }
        }
        public string CompanyBillDescription
        {
            get { return GetUserProperty<string>("CompanyBillDescription"); }
            set { BlockingSetUserProperty<string>("CompanyBillDescription", value); }
        }

        public string BillName
        {
            get { return GetUserProperty<string>("BillName"); }
            set { BlockingSetUserProperty<string>("BillName", value); }
        }

        public bool PendingActivation
        {
            // Unlike the secure flags, a missing key here throws rather than reading as false.
            get { return GetUserProperty<bool>("PendingActivation"); }
            set { BlockingSetUserProperty<bool>("PendingActivation", value); }
        }

        public bool HasTypedSale
        {
            get { return GetUserProperty<bool>("HasTypedSale"); }
            set { BlockingSetUserProperty<bool>("HasTypedSale", value); }
        }

        public string TerminalId
        {
            get { return GetUserProperty<string>("TerminalId"); }
            set { BlockingSetUserProperty<string>("TerminalId", value); }
        }

        public List<BufferDataDTO> PendingTransactions
        {
            // Same rule as Functions: a null or empty value deletes the key, and the getter turns
            // a missing key into an empty list.
            get { return GetSecureProperty<List<BufferDataDTO>>("PendingTransactions") ?? new List<BufferDataDTO>(); }
            set {
                Task.Run(async () =>
                {
                    if (value != null && value.Any())
                    {
                        await BlobCache.Secure.InsertObject("PendingTransactions", value, null);
                    }
                    else
                    {
                        await BlobCache.Secure.InvalidateObject<List<BufferDataDTO>>("PendingTransactions");
                    }
                }).Wait();
            }
        }

        public PrinterSettings PrinterSettings
        {
            get
            {
                // GetUserProperty lets a missing key escape as an AggregateException, because
                // .Result wraps the failure. That is the only case handled here.
                try
                {
                    return GetUserProperty<PrinterSettings>("PrinterSettings");
                }
                catch (AggregateException exc)
                {
                    log.Info("Arquivo de propriedades de impressão não encontrado. Criando arquivo padrão", exc);
                    var setting = new PrinterSettings();
                    // This goes through the setter, not the getter, so there is no recursion. The
                    // default is stored, and later reads find it instead of landing here again.
                    PrinterSettings = setting;
                    return setting;
                }
            }
            set { BlockingSetUserProperty<PrinterSettings>("PrinterSettings", value); }
        }

        public BootSettings BootSettings
        {
            get
            {
                try
                {
                    // Same pattern as PrinterSettings: a missing entry is replaced by a new
                    // BootSettings, which is stored and returned.
                    return GetUserProperty<BootSettings>("BootSettings");
                }
                catch (AggregateException exc)
                {
                    log.Info("Arquivo de propriedades de inicialização no boot não encontrado. Criando arquivo padrão", exc);
                    var setting = new BootSettings();
                    BootSettings = setting;
                    return setting;
                }
            }
            set { BlockingSetUserProperty<BootSettings>("BootSettings", value); }
        }

        public AlwaysMinimizeSettings AlwaysMinimizeSettings
        {
            get
            {
                try
                {
                    // Same create-and-store fallback as PrinterSettings, here for
                    // AlwaysMinimizeSettings.
                    return GetUserProperty<AlwaysMinimizeSettings>("AlwaysMinimizeSettings");
                }
                catch (AggregateException exc)
                {
                    log.Info("Arquivo de propriedades de sempre minimizar não encontrado. Criando arquivo padrão", exc);
                    var setting = new AlwaysMinimizeSettings();
                    AlwaysMinimizeSettings = setting;
                    return setting;
                }
            }
            set { BlockingSetUserProperty<AlwaysMinimizeSettings>("AlwaysMinimizeSettings", value); }
        }


        public PixActivationDialogSettings PixActivationDialogSettings
        {
            get
            {
                try
                {                   
                    // Same fallback as the other settings objects: if the read fails, a default
                    // PixActivationDialogSettings is stored and returned.
                    return GetUserProperty<PixActivationDialogSettings>("PixActivationDialogSettings");
                }
                catch (AggregateException exc)
                {                   
                    log.Info("Configurações de PixActivationDialog não encontradas. Criando padrão.", exc);
                    var settings = new PixActivationDialogSettings();
                    PixActivationDialogSettings = settings;

                    return settings;
                }
            }
            set
            {
                BlockingSetUserProperty<PixActivationDialogSettings>("PixActivationDialogSettings", value);
            }
        }

        public string ReceiptTest
        {
            get
            {
                // A fixed sample receipt with CRLF line endings, built again on each read; nothing
                // is read from or written to the cache.
                return "/\\/\\/\\/\\/ 12.345.670/9101-23 \\/\\/\\/\\/\\\r\n" +
                "             Nome da Empresa\r\n" +
                          "          ENDERECO DA EMPRESA\r\n" +
                          "                CIDADE\r\n" +
                          "\r\n" +
                          "                TESTE\r\n" +
                          "          COMPROVANTE EXEMPLO\r\n" +
                          "                TESTE\r\n" +
                          "                Teste\r\n" +
                          "          123456-1234-12/34\r\n" +
                          "2a VIA-ESTABELECIMENTO  AUT=123456\r\n" +
                          "1234567890123456/POS=12345678\r\n" +
                          "DOC=123456  00/00/00  12:34  ONL-X\r\n" +
                          "VENDA A CREDITO\r\n" +
                          "VALOR:                       0,00\r\n" +
                          "\r\n" +
                          "\r\n" +
                          " ____________________________________\r\n" +
                          "\r\n" +
                          "\r\n" +
                          "\r\n" +
                          "\\/\\/\\/\\/     123456789012     \\/\\/\\/\\/";
            }
        }

        /// <summary>
        /// Akavache uses the application name to place its cache storage, so this should run before
        /// any property here is read or written.
        /// </summary>
        public static void InitializeProperties()
        {
            BlobCache.ApplicationName = TemplateHelper.GetTemplate().GetApplicationDirectory();
        }

        /// <summary>
        /// Catch swaps any error in the observable, including a missing key, for default(T).
        /// Reference types then read as null and bools as false, and the read never throws.
        /// </summary>
        private static T GetSecureProperty<T>(string key)
        {            
            // Task.Run runs the await on a pool thread, so no continuation needs the caller's
            // context while .Result blocks.
            return Task.Run(async () => await BlobCache.Secure
                .GetObject<T>(key)
                .Catch(Observable.Return(default(T)))).Result;
        }

        /// <summary>
        /// No Catch here. Any failure, such as a missing key, comes out of .Result as an
        /// AggregateException, which the settings getters above catch.
        /// </summary>
        private static T GetUserProperty<T>(string key)
        {
            return Task.Run(async () => await BlobCache.LocalMachine
                .GetObject<T>(key)).Result;
        }

        /// <summary>
        /// Blocks until the write is done. A null value is stored as given rather than removing the
        /// key.
        /// </summary>
        private static void BlockingSetSecureProperty<T>(string key, T value)
        {
            Task.Run(async () => await BlobCache.Secure
                .InsertObject(key, value)).Wait();
        }
        /// <summary>
        /// The LocalMachine version of BlockingSetSecureProperty. Callers such as the
        /// settings-object getters rely on the value being stored once this returns.
        /// </summary>
        private static void BlockingSetUserProperty<T>(string key, T value)
        {
            Task.Run(async () => await BlobCache.LocalMachine
                .InsertObject(key, value)).Wait();
        }

        public List<RemoteTransactionDataDTO> RemoteTransactions
        {
            // Same pattern as PendingTransactions: a missing key reads as a new empty list.
            get { return GetSecureProperty<List<RemoteTransactionDataDTO>>("RemoteTransactions") ?? new List<RemoteTransactionDataDTO>(); }
            set
            {
                Task.Run(async () =>
                {
                    // An empty list removes the key, so "no remote transactions" is never stored
                    // as an empty entry.
                    if (value != null && value.Any())
                    {
                        await BlobCache.Secure.InsertObject("RemoteTransactions", value, null);
                    }
                    else
                    {
                        await BlobCache.Secure.InvalidateObject<List<RemoteTransactionDataDTO>>("RemoteTransactions");
                    }
                }).Wait();
                
            }
        }

        public string TlsToken
        {
            get { return GetSecureProperty<string>("TlsToken"); }
            set { BlockingSetSecureProperty<string>("TlsToken", value); }
        }

        public string AccessToken
        {
            // A missing key reads as null.
            get { return GetSecureProperty<string>("AccessToken"); }
            set
            {
                Task.Run(async () =>
                {
                    // A null, empty or whitespace-only token, such as "  ", removes the key
                    // instead of being stored.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        await BlobCache.Secure.InsertObject("AccessToken", value, null);
                    }
                    else
                    {
                        await BlobCache.Secure.InvalidateObject<string>("AccessToken");
                    }
                }).Wait();
            }
        }

        public PixMerchantConfigMOD PixMerchantConfig
        {
            // No fallback object: a missing key reads as null.
            get { return GetSecureProperty<PixMerchantConfigMOD>("PixMerchantConfig"); }
            set
            {
                Task.Run(async () =>
                {
                    // Assigning null removes the stored config, so the next read also gives null.
                    if (value != null)
                    {
                        await BlobCache.Secure.InsertObject("PixMerchantConfig", value, null);
                    }
                    else
                    {
                        await BlobCache.Secure.InvalidateObject<PixMerchantConfigMOD>("PixMerchantConfig");
                    }
                }).Wait();
            }
        }
    }
}
