/*
 * Contract with one hook, PreValidation, for content panes to implement.
 */
namespace CommonLib.Interfaces
{
	public interface IContentPaneCommon
	{
		void PreValidation();
	}

} 
