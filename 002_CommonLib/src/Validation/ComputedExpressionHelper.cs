/*
 * Validates computed expressions for each given data table and merges the resulting messages into
 * one string. Each table's message comes from the validation helper. The optional callback may
 * then strip warnings that were already shown, and the message is kept only if it is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace CommonLib.Validation
{
    public class ComputedExpressionHelper
    {
        public string ValidateComputedExpressions(
            Control aContentBase,
            CustomValidationHelper aValidationHelper,
            List<DataTable> aDataTables,
            string aPracticeCode = "",
            Func<string, string> aGetErrorStringMinusWarningsAlreadyDisplayed = null
            )
        {
            List<string> wComputedExpressionErrorResults = new List<string>();
            foreach (DataTable wDT in aDataTables)
            {
                string wComputedExpressionErrorResult = "";
                if( aValidationHelper != null )
                {
                    wComputedExpressionErrorResult = aValidationHelper.ValidateExpressions( aContentBase, wDT, aPracticeCode );
                }
                // Filtering applies only to warning results and only when a callback is supplied;
                // error results pass through unchanged.
                if (CustomValidationHelper.IsWarning(wComputedExpressionErrorResult) && aGetErrorStringMinusWarningsAlreadyDisplayed != null)
                {
                    wComputedExpressionErrorResult = aGetErrorStringMinusWarningsAlreadyDisplayed(wComputedExpressionErrorResult);
                }
                if (!String.IsNullOrEmpty(wComputedExpressionErrorResult))
                {
                    wComputedExpressionErrorResults.Add(wComputedExpressionErrorResult);
                }
            }
            // An empty table list leads here and returns an empty string.
            if (wComputedExpressionErrorResults.Count == 0)
            {
                return "";
            }
            else
            {
                // Messages are separated by CRLF plus seven spaces, so "A" and "B" become "A\r\n
                // B".
                return String.Join("\r\n       ", wComputedExpressionErrorResults.ToArray());
            }
        }

    }
}
