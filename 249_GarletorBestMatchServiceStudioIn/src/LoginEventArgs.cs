/*
 * Login event data whose LoginInfo starts as a new, non-null LoginInformation.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
	public class LoginEventArgs : EventArgs
	{
		public LoginInformation LoginInfo { get; set; }

		public LoginEventArgs()
		{
			LoginInfo = new LoginInformation();
		}
	}
}
