using System;
using System.Data;

namespace RALBETO.PricingRules.ContractHelper
{
    /// <summary>
    /// What an order item is checked against the protocol rules with.
    /// </summary>
    public class ProtocolCriteria
    {
        public string BillingCode { get; set; }
        public string DepartmentCode { get; set; }
    }

    /// <summary>
    /// Decides from the ProtocolRules DataSet (table l_protocol_rule: billing_code,
    /// department_code, active_flag) whether an item needs protocoling. A rule without a
    /// department applies to every department.
    /// </summary>
    public class ProtocolContractHelper
    {
        private DataSet mProtocolRules;

        public ProtocolContractHelper(DataSet aProtocolRules)
        {
            mProtocolRules = aProtocolRules;
        }

        public bool ProtocolEnabled { get; set; }

        public bool IsProtocolRequired(ProtocolCriteria aCriteria)
        {
            if (!ProtocolEnabled || !mProtocolRules.Tables.Contains("l_protocol_rule"))
            {
                return false;
            }
            foreach (DataRow wRule in mProtocolRules.Tables["l_protocol_rule"].Select())
            {
                if (Convert.ToString(wRule["active_flag"]) == "N")
                {
                    continue;
                }
                string wDepartment = Convert.ToString(wRule["department_code"]);
                if (Convert.ToString(wRule["billing_code"]) == aCriteria.BillingCode
                    && (wDepartment == "" || wDepartment == aCriteria.DepartmentCode))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
