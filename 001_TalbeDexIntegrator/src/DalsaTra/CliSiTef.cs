/*
 * Declares P/Invoke entry points into the native CliSiTef32I.dll for interactive transactions:
 * configuring the connection, starting a function, stepping it with ContinuaFuncaoSiTefInterativo,
 * finalizing it, and pin-pad and pending-transaction queries. CliSiTefWrapper forwards its calls
 * here one to one.
 */
using System.Runtime.InteropServices;
namespace TalbeDex.Integrator.DalsaTra
{
    internal class CliSiTef
    {
        [DllImport("CliSiTef32I.dll")]
        internal static extern int ConfiguraIntSiTefInterativo(string iPSiTef, string idLoja, string idTerminal, short reservado);

        [DllImport("CliSiTef32I.dll")]
        internal static extern int ConfiguraIntSiTefInterativoEx(string iPSiTef, string idLoja, string idTerminal, short reservado, string paramAdic);

        [DllImport("CliSiTef32I.dll")]
        internal static extern int IniciaFuncaoSiTefInterativo(int funcao, string valor, string cupom, string dataFiscal, string horaFiscal, string operador, string paramAdic);

        /// <summary>
        /// comando, tipoCampo and both size limits are passed by reference so the native call can
        /// update them, and buffer is passed as a byte array of tamBuffer length.
        /// </summary>
        [DllImport("CliSiTef32I.dll")]
        internal static extern int ContinuaFuncaoSiTefInterativo(ref int comando, ref int tipoCampo, ref short tamMinimo, ref short tamMaximo, byte[] buffer, int tamBuffer, int continua);

        [DllImport("CliSiTef32I.dll")]
        internal static extern void FinalizaTransacaoSiTefInterativo(short confirma, string cupomFiscal, string dataFiscal, string horaFiscal);

        [DllImport("CliSiTef32I.dll")]
        internal static extern int VerificaPresencaPinPad();

        [DllImport("CliSiTef32I.dll")]
        internal static extern int EscreveMensagemPermanentePinPad(string mensagem);

        [DllImport("CliSiTef32I.dll")]
        internal static extern int ObtemQuantidadeTransacoesPendentes(string dataFiscal, string cupomFiscal);
    }
}
