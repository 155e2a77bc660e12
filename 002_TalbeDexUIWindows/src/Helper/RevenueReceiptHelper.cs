/*
 * Requests a revenue receipt from the repository and rethrows its error if the request failed.
 * Otherwise it decodes the base64 content into a PDF in the temp folder and opens it with the
 * shell's default handler.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Helper
{
    class RevenueReceiptHelper
    {
        private static readonly IRevenueReceiptREP _revenueReceiptREP = new RevenueReceiptREP();

        public static async Task GenerateReceipt(RevenueReceiptMOD revenueReceiptMod)
        {
            RequestResponse<EncodedResponseMOD> response = await _revenueReceiptREP.generateReceipt(revenueReceiptMod);

            if (response.Error != null)
            {
                throw response.Error;
            }

            await WritePdfFileAsync(response);
        }

        private static async Task WritePdfFileAsync(RequestResponse<EncodedResponseMOD> response)
        {
            // The content must be base64 text, or FormatException reaches the caller. File names
            // use local time to the second, and FileMode.Create replaces any file already at that
            // path.
            byte[] data = System.Convert.FromBase64String(response.Response.Content);

            // Specify a file path
            string filePath = Path.Combine(Constants.TempFolder, $"{DateTime.Now:yyyy-MM-dd HH.mm.ss}.pdf");

            // Create & write content to the file
            using (FileStream sourceStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize: 4096, useAsync: true))
            {
                // The whole buffer is written before the using block closes the file, so the file
                // is complete when the shell opens it.
                await sourceStream.WriteAsync(data, 0, data.Length);
            };

            // Open the created file
            Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
        }
    }
}
