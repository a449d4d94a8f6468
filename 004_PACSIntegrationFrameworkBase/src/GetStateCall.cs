using System;
using System.Collections.Generic;

namespace PACSIntegrationFramework.Base
{
	/// <summary>
	/// Base for asking the archive's viewer what it shows. Subclasses must override both Call and Reply, because the base versions only throw.
	/// </summary>
	public abstract class GetStateCall : BaseCall
	{
		public GetStateCall(IntegrationManager aIM)
			: base(aIM)
		{
		}

		public override string Call(object aViewSessionID)
		{
			throw new Exception("PACSIntegrationBase.GetStateCall.Call: This method must be overridden");
		}

		public override void Reply(Dictionary<string, object> aArgs)
		{
			throw new Exception("PACSIntegrationBase.GetStateCall.Reply: This method must be overridden");
		}
	}
}
