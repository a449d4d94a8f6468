/*
 * Names the alternate viewer kinds, plus callbacks that test whether one is enabled and open
 * studies in one.
 */
namespace PACSIntegrationFramework.Base
{
	public delegate bool AlternateViewIsEnabled(PACSAlternateViewerType aType);
	public delegate void ActivateAlternateViewer(PACSStudyIDs aStudyIDs, System.Windows.Forms.Control aControl);

	public enum PACSAlternateViewerType
	{
		QuickView,
		WebViewer
	}

}
