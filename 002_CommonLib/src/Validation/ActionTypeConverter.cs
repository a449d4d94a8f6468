/*
 * Supplies a property-grid dropdown of action names read by reflection from an enum type in
 * WCFClient.exe. Only names that start with "UI_" and contain none of the retrieve spellings are
 * kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CommonLib.Validation
{
    public class ActionTypeConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// False lets the user type an action that is not in the list.
        /// </summary>
        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            return false;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var wActions = new List<string>();
            // The assembly is loaded and the enum names filtered on every call, so the list is
            // rebuilt each time the dropdown asks for values.
            var namesList = EnumTypeHelper.GetNames("WCFClient.exe", "WCFClient.ServiceReference.ActionTypesMainAction").Where(x => x.StartsWith("UI_") && !x.Contains("Retrieve") && !x.Contains("Retrive") && !x.Contains("Retrieved")).ToList();
            return new StandardValuesCollection(namesList);
        }
    }
}
