/*
 * Abstract base for unlock-workstation calls. It keeps the object passed as aControl, and its Call
 * and Reply always throw, so concrete subclasses must override both.
 */
using System;
using System.Collections.Generic;
using CommonLib.Configuration;
using CommonLib.ControlFramework;
using WCFClient;

namespace PACSIntegrationFramework.Base
{
	public abstract class UnlockWorkstationCall : BaseCall
	{
		object mControl;

		public UnlockWorkstationCall(IntegrationManager aIM, object aControl)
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
			throw new Exception("PACSIntegrationBase.LockWorkstationCall.Call: This method must be overridden");
		}
	}
}
