/*
 * Plain carrier for a list of MAC addresses, a PC name and a token. Its properties pass straight
 * through to private fields, with no validation or change notification, unlike the models derived
 * from ModelBase.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// MerchantRequestMOD.<br />
    /// 
    /// Defines all fields that can be edited by user.
    /// </summary>
    public class MerchantRequestMOD
    {
        private List<String> _macAddress;
        private String _pcName;
        private String _token;
        public System.Collections.Generic.List<string> MacAddress
        {
            get { return _macAddress; }
            set { _macAddress = value; }
        }

        public String PcName
        {
            get { return _pcName; }
            set { _pcName = value; }
        }

        public String Token
        {
            get { return _token; }
            set { _token = value; }
        }
    }
}
