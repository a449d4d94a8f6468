using System;
using System.Collections.Generic;

namespace PACSIntegrationFramework.Base
{
	/// <summary>
	/// Base for ending the login session. Subclasses must override both Call and Reply, because the base versions only throw.
	/// </summary>
	public abstract class LogoffCall : BaseCall
	{
		public LogoffCall(IntegrationManager aIM)
			: base(aIM)
		{
		}

		public override string Call(object aViewSessionID)
		{
			throw new Exception("PACSIntegrationBase.LogoffCall.Call: This method must be overridden");
		}

		public override void Reply(Dictionary<string, object> aArgs)
		{
			throw new Exception("PACSIntegrationBase.LogoffCall.Reply: This method must be overridden");
		}
	}
}
