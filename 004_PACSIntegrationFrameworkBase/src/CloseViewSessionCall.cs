using System;
using System.Collections.Generic;

namespace PACSIntegrationFramework.Base
{
	/// <summary>
	/// Base for closing the view session of a session. Subclasses must override both Call and Reply, because the base versions only throw.
	/// </summary>
	public abstract class CloseViewSessionCall : BaseCall
	{
		public CloseViewSessionCall(IntegrationManager aIM, SessionInfo aForm)
			: base(aIM)
		{
			mSessionInfo = aForm;
		}

		public override string Call(object aViewSessionID)
		{
			throw new Exception("PACSIntegrationBase.CloseViewSessionCall.Call: This method must be overridden");
		}

		public override void Reply(Dictionary<string, object> aArgs)
		{
			throw new Exception("PACSIntegrationBase.CloseViewSessionCall.Reply: This method must be overridden");
		}
	}
}
