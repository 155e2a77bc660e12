/*
 * Exposes the native CliSiTef functions through ICliSiTef by passing each call unchanged to the
 * DllImport declarations in CliSiTef and returning their results. CliSiTefReplay implements the
 * same interface, and IntegratorManager hands SitefIntegrator a CliSiTefReplay only when a replay
 * log exists.
 */
using log4net;

namespace TalbeDex.Integrator.DalsaTra
{
    public class CliSiTefWrapper : ICliSiTef
    {
        /// <summary>
        /// The native library is bound on the first call into any of these methods, not when the
        /// wrapper is created, so a missing DLL only surfaces at that call.
        /// </summary>
        public int ConfiguraIntSiTefInterativo(string iPSiTef, string idLoja, string idTerminal, short reservado)
        {
            return CliSiTef.ConfiguraIntSiTefInterativo(iPSiTef, idLoja, idTerminal, reservado);
        }

        public int ConfiguraIntSiTefInterativoEx(string iPSiTef, string idLoja, string idTerminal, short reservado, string paramAdic)
        {
            return CliSiTef.ConfiguraIntSiTefInterativoEx(iPSiTef, idLoja, idTerminal, reservado, paramAdic);
        }

        public int IniciaFuncaoSiTefInterativo(int funcao, string valor, string cupom, string dataFiscal, string horaFiscal, string operador, string paramAdic)
        {
            return CliSiTef.IniciaFuncaoSiTefInterativo(funcao, valor, cupom, dataFiscal, horaFiscal, operador, paramAdic);
        }

        /// <summary>
        /// The ref arguments are passed straight through, so any value the native call writes back
        /// reaches the caller.
        /// </summary>
        public int ContinuaFuncaoSiTefInterativo(ref int comando, ref int tipoCampo, ref short tamMinimo, ref short tamMaximo, byte[] buffer, int tamBuffer, int continua)
        {
            return CliSiTef.ContinuaFuncaoSiTefInterativo(ref comando, ref tipoCampo, ref tamMinimo, ref tamMaximo, buffer, tamBuffer, continua);
        }

        public void FinalizaTransacaoSiTefInterativo(short confirma, string cupomFiscal, string dataFiscal, string horaFiscal)
        {
            CliSiTef.FinalizaTransacaoSiTefInterativo(confirma, cupomFiscal, dataFiscal, horaFiscal);
        }

        public int VerificaPresencaPinPad()
        {
            return CliSiTef.VerificaPresencaPinPad();
        }

        public int EscreveMensagemPermanentePinPad(string mensagem)
        {
            return CliSiTef.EscreveMensagemPermanentePinPad(mensagem);
        }

        public int ObtemQuantidadeTransacoesPendentes(string dataFiscal, string cupomFiscal)
        {
            return CliSiTef.ObtemQuantidadeTransacoesPendentes(dataFiscal, cupomFiscal);
        }
    }
}
