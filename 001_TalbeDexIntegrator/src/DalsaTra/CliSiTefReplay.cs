/*
 * Implements ICliSiTef without the native library: every call is logged, and recorded responses
 * are replayed. IntegratorManager picks this class when sitef-replay.log exists.
 * IniciaFuncaoSiTefInterativo loads the recorded groups through CliSiTefReplayLoader and returns
 * Continue. Each ContinuaFuncaoSiTefInterativo then writes the next group's command, field type,
 * size limits, buffer and return value into its arguments. The remaining calls only log and return
 * fixed values.
 */
using TalbeDex.Integrator.Core.Helper;
using log4net;
using System.Reflection;
using System.Text;

namespace TalbeDex.Integrator.DalsaTra
{
    public class CliSiTefReplay : ICliSiTef
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public int ConfiguraIntSiTefInterativo(string iPSiTef, string idLoja, string idTerminal, short reservado)
        {
            log.Info(string.Format("ConfiguraIntSiTefInterativo: iPSiTef={0}, idLoja={1}, idTerminal={2}, reservado={3}", iPSiTef, idLoja, idTerminal, reservado));
            return 0;
        }

        public int ConfiguraIntSiTefInterativoEx(string iPSiTef, string idLoja, string idTerminal, short reservado, string paramAdic)
        {
            log.Info(string.Format("ConfiguraIntSiTefInterativoEx: iPSiTef={0}, idLoja={1}, idTerminal={2}, reservado={3}, paramAdic={4}", iPSiTef, idLoja, idTerminal, reservado, paramAdic));
            return 0;
        }

        public int ContinuaFuncaoSiTefInterativo(ref int comando, ref int tipoCampo, ref short tamMinimo, ref short tamMaximo, byte[] buffer, int tamBuffer, int continua)
        {
            // The logged buffer is decoded as ASCII and cut at the first NUL, so only the text
            // before the terminator is shown.
            log.Info(string.Format("ContinuaFuncaoSiTefInterativo: comando={0}, tipoCampo={1}, tamMinimo={2}, tamMaximo={3}, buffer={4}, tamBuffer={5}, continua={6}", comando, tipoCampo, tamMinimo, tamMaximo, Encoding.ASCII.GetString(buffer).Split('\0')[0], tamBuffer, continua));

            // Needs IniciaFuncaoSiTefInterativo to have run first, because the loader's list is
            // built only there.
            var group = CliSiTefReplayLoader.GetNextGroupOfParametersForReplay();

            // Each key must be present in the group or the indexer throws, and text that does not
            // parse becomes 0.
            int.TryParse(group["comando"], out comando);
            int.TryParse(group["tipoCampo"], out tipoCampo);
            short.TryParse(group["tamMinimo"], out tamMinimo);
            short.TryParse(group["tamMaximo"], out tamMaximo);
            // Copies the recorded text, including the NUL the loader appends, over the start of
            // the caller's array. Bytes past it keep their earlier contents, and a recording
            // longer than the array makes Array.Copy throw.
            System.Array.Copy(Encoding.ASCII.GetBytes(group["buffer"]), buffer, Encoding.ASCII.GetBytes(group["buffer"]).Length);
            int retorno;
            int.TryParse(group["retorno"], out retorno);
            return retorno;
        }

        public int EscreveMensagemPermanentePinPad(string mensagem)
        {
            log.Info(string.Format("EscreveMensagemPermanentePinPad: mensagem={0}", mensagem));
            return 0;
        }

        public void FinalizaTransacaoSiTefInterativo(short confirma, string cupomFiscal, string dataFiscal, string horaFiscal)
        {
            log.Info(string.Format("FinalizaTransacaoSiTefInterativo: confirma={0}, cupomFiscal={1}, dataFiscal={2}, horaFiscal={3}", confirma, cupomFiscal, dataFiscal, horaFiscal));
        }

        public int IniciaFuncaoSiTefInterativo(int funcao, string valor, string cupom, string dataFiscal, string horaFiscal, string operador, string paramAdic)
        {
            // Loading happens on every call, so each new function replays from the first recorded
            // group.
            CliSiTefReplayLoader.MountListOfGroupOfParametersForReplay();
            log.Info(string.Format("IniciaFuncaoSiTefInterativo: funcao={0}, valor={1}, cupom={2}, dataFiscal={3}, horaFiscal={4}, operador={5}, paramAdic={6}", funcao, valor, cupom, dataFiscal, horaFiscal, operador, paramAdic));
            return (int)ReturnCodeEnum.Continue;
        }

        public int ObtemQuantidadeTransacoesPendentes(string dataFiscal, string cupomFiscal)
        {
            log.Info(string.Format("ObtemQuantidadeTransacoesPendentes: dataFiscal={0}, cupomFiscal={1}", dataFiscal, cupomFiscal));
            return 0;
        }

        public int VerificaPresencaPinPad()
        {
            log.Info("VerificaPresencaPinPadVerificaPresencaPinPad");
            return 1;
        }
    }
}
