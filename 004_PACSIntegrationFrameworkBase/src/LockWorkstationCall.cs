using System;
using System.Collections.Generic;

namespace PACSIntegrationFramework.Base
{
	/// <summary>
	/// Base for a workstation lock call. Subclasses must override both Call and Reply, because the base versions only throw.
	/// </summary>
	public abstract class LockWorkstationCall : BaseCall
	{
		protected object mControl;

		public LockWorkstationCall(IntegrationManager aIM, object aControl)
			: base(aIM)
		{
			mControl = aControl;
		}

		public override string Call(object aViewSessionID)
		{
			throw new Exception("PACSIntegrationBase.LockWorkstationCall.Call: This method must be overridden");
		}

		public override void Reply(Dictionary<string, object> aArgs)
		{
			throw new Exception("PACSIntegrationBase.LockWorkstationCall.Reply: This method must be overridden");
		}
	}
}
