/*
 * Terminal settings held as plain properties: token, user and merchant names, function list,
 * treasure and catalog flags, person type and terminal id.
 */
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public sealed class SettingsMOD
    {

        public string Token { get; set; }

        public string UserName { get; set; }

        public string MerchantName { get; set; }

        public List<FunctionMOD> FunctionList { get; set; }

        public bool TreasureEnabled { get; set; }
        
        public bool HasCatalog { get; set; }

        public string PersonType { get; set; }

        public string TerminalId { get; set; }

    }

}
