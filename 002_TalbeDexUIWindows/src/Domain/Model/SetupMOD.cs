/*
 * Setup of the terminal and merchant: activation and typed-sale flags, transaction category,
 * integrator server address and ports, billing names, revenue configs, sub-acquirer data and a TLS
 * token. Assigning IntegratorFields also unpacks three known fields into SitefStoreId,
 * VespagueUser and VespaguePass. Those three are filled only through that setter or by setting
 * them directly.
 */
using TalbeDex.UI.Windows.Helper.Enums;
using System;
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Domain.Model
{

    public class SetupMOD
    {
        private List<IntegratorFieldMOD> _integratorFields;

        private List<RevenueConfigMOD> _revenueConfigs;

        public bool PendingActivation { get; set; }

        public bool HasTypedSale { get; set; }

        public TransactionCategoryLocalMOD TransactionCategory { get; set; }

        public string SitefTerminalId { get; set; }

        public string IntegratorServerAddress { get; set; }

        public int IntegratorServerPort { get; set; }

        public int IntegratorClientPort { get; set; }

        public double Integrator { get; set; }

        public string CompanyBillDescription { get; set; }

        public string BillName { get; set; }

        public List<IntegratorFieldMOD> IntegratorFields
        {
            get
            {
                return _integratorFields;
            }
            set
            {
                _integratorFields = value;
                // Each field is matched by comparing its Field text to the enum member's name.
                // Unmatched fields are skipped, a later duplicate overwrites an earlier one, and a
                // value missing from the new list keeps whatever was set before.
                foreach (var integratorField in _integratorFields)
                {
                    if (IntegratorFieldEnum.SitefId.ToString().Equals(integratorField.Field))
                    {
                        SitefStoreId = integratorField.FieldValue;
                    } else if (IntegratorFieldEnum.VespagueUser.ToString().Equals(integratorField.Field))
                    {
                        VespagueUser = integratorField.FieldValue;
                    } else if (IntegratorFieldEnum.VespaguePass.ToString().Equals(integratorField.Field))
                    {
                        VespaguePass = integratorField.FieldValue;
                    }
                }
            }
        }

        public string SitefStoreId { get; set; }

        public string VespagueUser { get; set; }

        public string VespaguePass { get; set; }

        public List<RevenueConfigMOD> RevenueConfigs
        {
            get
            {
                // The getter never returns null: a missing or null-assigned list is replaced by an
                // empty one on read.
                if (_revenueConfigs == null) { 
                    _revenueConfigs = new List<RevenueConfigMOD>();
                } 
                return _revenueConfigs;
            }
            set { _revenueConfigs = value; }
        }

        public SubAcquirerSetupDataDto SubAcquirerSetupDataDto { get; set; }

        public string IsSubMerchant { get; set; }

        public bool IsSubMerchantBool
        {
            get
            {
                // Only the exact text "False" gives false; null, "" and "false" all give true.
                return !bool.FalseString.Equals(IsSubMerchant);
            }
        }

        public string TlsToken { get; set; }

    }
}
