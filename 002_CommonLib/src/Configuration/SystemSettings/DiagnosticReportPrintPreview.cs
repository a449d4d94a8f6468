/*
 * Defines a boolean setting that turns on one-click diagnostic report preview.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DiagnosticReportPrintPreview : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When [True], one-click preview of diagnostic report is enabled. Added in v2021.2.15 #25170";
            }
        }

        /// <summary>
        /// This expression-bodied override behaves the same as the block-bodied getters used
        /// elsewhere.
        /// </summary>
        public override bool DefaultValue => false;
    }
}
