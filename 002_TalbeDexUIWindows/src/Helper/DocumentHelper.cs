using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper.I18n;
using log4net;
using System;
using System.IO;
using System.Threading.Tasks;


namespace TalbeDex.UI.Windows.Helper
{
    /// <summary>
    /// Class is used for document genaration and generatedd file handling.
    /// </summary>
    class DocumentHelper
    {
        #region Fields

        private static readonly IEcommerceREP _ecommerceREP = new EcommerceREP();

        #endregion Fields

        #region Methods

        /// <summary>
        /// This method is used for getting download foder path to save the files.
        /// </summary>
        /// <param name="fileName">It represents file name</param>
        /// <returns>Returns the path of file assigned in download folder</returns>
        public static string generateDownloadFolderPath(string fileName)
        {
            // The Downloads folder is assumed to sit directly under the user profile. Its path is
            // built here and checked before use.
            string mPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                "Downloads");

            // If there is no Downloads folder, the file goes to the Personal (Documents) folder
            // instead. Only the path is built; nothing is created on disk.
            return Directory.Exists(mPath)
                ? Path.Combine(mPath, fileName)
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName);
        }

        /// <summary>
        /// This method is used for Opening the explorer containing the passed file.
        /// </summary>
        /// <param name="filePath">file path, which is to be highlighted in folder.</param>
        public static void openReceiptFolderPath(string filePath)
        {
            // A missing file is ignored, so no Explorer window opens for a path that does not
            // exist.
            if (File.Exists(filePath))
            {
                //Added as arguments to file does not get seleted (higlighed) in explorer
                System.Diagnostics.Process.Start("explorer.exe", $"/select, \"{filePath}\"");
            }
        }

        /// <summary>
        /// This method is used for generating the contract file base on json data and save it in Documents folder having provided file name.
        /// </summary>
        /// <param name="recurId">Used to get the file data from a web service to parse it</param>
        /// <param name="clientName">Used for file name</param>
        public static async Task<string> generateRecurrenceContractPdf(string recurId, string clientName)
        {
            // Call the Get Document Web Service
            var response = await _ecommerceREP.GenerateRecurrenceContract(recurId);
            if (response.Error != null)
            {
                // A service failure reaches the caller as the original exception, and no file is
                // written.
                throw response.Error;
            }

            // The client name becomes part of the file name as given. Characters that Windows does
            // not allow in paths will make the later write fail.
            string fileName = string.Format(StringFormats.RecurrenceContractFormat, clientName);

            // The service response carries the PDF as Base64 text in Response.Content.
            return await WritePdfFile(response, fileName);
        }

        /// <summary>
        /// This method is used for generating purchase invoice file base on json data and save it in Documents folder having provided file name.
        /// </summary>
        /// <param name="transactionNumber">Used to get transaction details to generate file</param>
        /// <param name="clientName">Used for file name</param>
        public static async Task<string> generateEcommerceReceiptPdf(string transactionNumber, string clientName)
        {
            // Call the Get Document Web Service
            var response = await _ecommerceREP.GenerateEcommerceReceipt(transactionNumber);
            if (response.Error != null)
            {
                throw response.Error;
            }

            // This follows the same flow as the contract PDF, with a different name format.
            string fileName = string.Format(StringFormats.EcommerceReceiptFormat, clientName);

            return await WritePdfFile(response, fileName);
        }

        /// <summary>
        /// This method is used for generating Nota Venda invoice of a supplier against an invoice generated from a single store against a transaction.
        /// </summary>
        /// <param name="transactionNumber">Used to get transaction details to generate file</param>
        /// <param name="supplierId">Supplier Id. Used to generate split reciept on the basis of supplier</param>
        public static async Task<string> generateSplitReceiptPdf(string transactionNumber, string supplierId)
        {
            // The repository builds and saves the file itself and returns its path. This method
            // adds no error check of its own.
            return await _ecommerceREP.GenerateSplitReceipt(transactionNumber, supplierId);
        }

        /// <summary>
        /// Response.Response must be non-null here, because callers only check Error first. Content
        /// that is not valid Base64 throws FormatException before any file is opened.
        /// </summary>
        private static async Task<string> WritePdfFile(RequestResponse<EncodedResponseMOD> response, string fileName)
        {
            // Convert the Base64 UUEncoded input into binary output.
            byte[] data = Convert.FromBase64String(response.Response.Content);

            // Write the data to file.
            return await WriteBytesToPdfFile(data, fileName);
        }

        public static async Task<string> WriteBytesToPdfFile(byte[] fileBytes, string fileName)
        {
            // Files are written to Constants.TempFolder, not the Downloads path, and ".pdf" is
            // always appended. For example, a name "Receipt_Ana" gives
            // "<TempFolder>\Receipt_Ana.pdf".
            string filePath = Path.Combine(Constants.TempFolder, fileName + ".pdf");

            // open the file and write the bytes at the same time
            using (FileStream sourceStream = new FileStream(filePath,
                FileMode.Create, FileAccess.Write, FileShare.None,
                bufferSize: 4096, useAsync: true))
            {
                // FileMode.Create replaces an earlier file with the same name. FileShare.None
                // makes the write fail if another process has the file open.
                await sourceStream.WriteAsync(fileBytes, 0, fileBytes.Length);
            };

            return filePath;
        }

        #endregion Methods
    }
}
