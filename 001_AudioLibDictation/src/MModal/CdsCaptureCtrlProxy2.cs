/*
 * Empty internal class with only a parameterless constructor.
 */
namespace AudioLib.Dictation.MModal
{
	internal class CdsCaptureCtrlProxy2
	{
		public CdsCaptureCtrlProxy2()
		{
		}
	}
}
