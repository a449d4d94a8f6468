/*
 * Contract exposing a component container and a load flag, plus PromptForReferring overloads that
 * take either search text with a source box or a user key.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace CommonLib.Interfaces
{
	public interface IComponents
	{
        IContainer Components { get; }
        bool HasLoaded { get; }
        int PromptForReferring(string aInitSearch, object aSourceBox);
        void PromptForReferring(int aUserKey);
        int UnknownReferringDisplayAndSearch(int aUserKey);
	}
}
