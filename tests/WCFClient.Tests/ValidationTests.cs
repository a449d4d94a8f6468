/*
 * Tests CommonLib validation parts that read WCFClient.exe's types. A ValidationRule checks its
 * expression against the named table when the expression is set. ActionTypeConverter offers just
 * the UI actions.
 */
using System;
using System.Linq;
using CommonLib.Validation;
using Xunit;

namespace WCFClient.Tests
{
    /// <summary>
    /// CommonLib's validation rules load the DataSets from WCFClient.exe by name.
    /// </summary>
    public class ValidationTests
    {
        [Fact]
        public void RuleExpressionIsCheckedAgainstTheDataSetFromWCFClientExe()
        {
            ValidationRule wRule = new ValidationRule();
            wRule.DataSetName = "Study";
            wRule.DataTableName = "c_study_item";

            wRule.Expression = "Sum(cost)";

            // An unknown column makes the setter throw ArgumentException, while the valid
            // Sum(cost) above passed.
            ArgumentException wError = Assert.Throws<ArgumentException>(() => wRule.Expression = "Sum(no_such_column)");
            Assert.StartsWith("Invalid expression", wError.Message);
        }

        [Fact]
        public void ActionChoicesAreTheUIActionsOfWCFClientExe()
        {
            Assert.Equal(new[] { "UI_PatientArrived", "UI_PatientCheckingIn" }, new ActionTypeConverter().GetStandardValues(null).Cast<string>().OrderBy(x => x));
        }
    }
}
