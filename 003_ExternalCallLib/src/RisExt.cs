/*
 * Passes an action name to a new Messager as a string prefixed with "ExternalCallLib.".
 */
using System;
using PACSIntegrationFramework;

namespace ExternalCallLib
{
    public class RisExt
    {
        PACSIntegrationFramework.eRADPACS.Messager mMessager;
        
        public void PassRISExternalAction(string sAction)
        {
            mMessager = new PACSIntegrationFramework.eRADPACS.Messager();
            // Trim drops surrounding whitespace, so " Open " becomes "ExternalCallLib.Open"; a
            // null action throws.
            mMessager.sendStringXkeys(@"ExternalCallLib." + sAction.Trim());
        }
    }
    
}
