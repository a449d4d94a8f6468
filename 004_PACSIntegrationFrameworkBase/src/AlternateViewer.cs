/*
 * Holds the settings for one alternate viewer: its type, display label, activation delegate and an
 * optional enabled check.
 */
namespace PACSIntegrationFramework.Base
{
    public class AlternateViewer
    {
        public PACSAlternateViewerType type { get; set; }

        public string label { get; set; }

        public ActivateAlternateViewer action { get; set; }

        public AlternateViewIsEnabled enabled { get; set; }

        public AlternateViewer()
        {
        }
    }
}
