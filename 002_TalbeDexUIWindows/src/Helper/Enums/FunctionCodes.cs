/*
 * Constant function codes in the MER_ sequence, one for each named function.
 */
namespace TalbeDex.UI.Windows.Helper.Enums
{
    public static class FunctionCodes
    {
        public const string VerExportarOperacao = "MER_01";
        public const string PassarCancelarOperacao = "MER_02";
        public const string PedirAntecipacao = "MER_03";
        public const string InserirEditarUsuario = "MER_04";
        public const string VerExportarRecebimentos = "MER_05";
        public const string EditarPagamentosFornecedores = "MER_06";
        /// <summary>
        /// The sequence skips MER_07, so VerOperacoesRemotas takes MER_08.
        /// </summary>
        public const string VerOperacoesRemotas = "MER_08";
    }


}
