/*
 * Declares the calls into the CliSiTef client: configure it, start an interactive function, step
 * that function forward, finalize the transaction, and query the PIN pad and pending transactions.
 * The continue call passes the command, field type and minimum and maximum sizes by ref. It also
 * fills a byte buffer the caller supplies, of tamBuffer bytes.
 */
namespace TalbeDex.Integrator.DalsaTra
{
    public interface ICliSiTef
    { 
        int ConfiguraIntSiTefInterativo(string iPSiTef, string idLoja, string idTerminal, short reservado);
        int ConfiguraIntSiTefInterativoEx(string iPSiTef, string idLoja, string idTerminal, short reservado, string paramAdic);
        int IniciaFuncaoSiTefInterativo(int funcao, string valor, string cupom, string dataFiscal, string horaFiscal, string operador, string paramAdic);
        int ContinuaFuncaoSiTefInterativo(ref int comando, ref int tipoCampo, ref short tamMinimo, ref short tamMaximo, byte[] buffer, int tamBuffer, int continua);
        void FinalizaTransacaoSiTefInterativo(short confirma, string cupomFiscal, string dataFiscal, string horaFiscal);
        int VerificaPresencaPinPad();
        int EscreveMensagemPermanentePinPad(string mensagem);
        int ObtemQuantidadeTransacoesPendentes(string dataFiscal, string cupomFiscal);
    }
}
