/*
 * Identifies this terminal by its token, its MAC address list and its machine name with diacritics
 * removed. All three are gathered once at construction, so later changes to the machine are not
 * reflected.
 */
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Extensions;
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Data
{
    public class TerminalCredentialsDTO
    {
        /// <summary>
        /// Without an argument, the token is taken from PropertiesHelper.TokenStatic as it stands
        /// at that moment.
        /// </summary>
        public TerminalCredentialsDTO() : this(PropertiesHelper.TokenStatic) { }

        public TerminalCredentialsDTO(string token)
        {
            Token = token;
            MacAdressList = SystemHelper.GetMacAddress();
            PcName = System.Environment.MachineName.RemoveDiacritics();
        }

        public string Token { get; set; }

        public List<string> MacAdressList { get; set; }

        public string PcName { get; set; }
    }
}
