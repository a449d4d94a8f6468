using System;
using System.Collections.Generic;

namespace PACSIntegrationFramework.Base
{
	/// <summary>
	/// Base for a login to an archive server; with no user name given the credentials are asked for. Subclasses must override both Call and Reply, because the base versions only throw.
	/// </summary>
	public abstract class LoginCall : BaseCall
	{
		protected object mControl;
		protected string mUserName;
		protected string mPassword;
		protected string mServerName;

		public LoginCall(IntegrationManager aIM, object aControl, string aUserName, string aPassword, string aServerName)
			: base(aIM)
		{
			mControl = aControl;
			mUserName = aUserName;
			mPassword = aPassword;
			mServerName = aServerName;
		}

		public override string Call(object aViewSessionID)
		{
			throw new Exception("PACSIntegrationBase.LoginCall.Call: This method must be overridden");
		}

		public override void Reply(Dictionary<string, object> aArgs)
		{
			throw new Exception("PACSIntegrationBase.LoginCall.Reply: This method must be overridden");
		}
	}
}
