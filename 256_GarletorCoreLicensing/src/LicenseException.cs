using System;

namespace Garletor.Core.Licensing
{
	/// <summary>
	/// Wrapper class Exenption for Licensing exceptions.
	/// </summary>
	public class LicenseException : Exception
	{
		/// <summary>
		/// Keeps the causing error reachable through InnerException.
		/// </summary>
		public LicenseException (string pMessage, Exception pInnerException) 
			: base (pMessage, pInnerException)
		{
		}

		/// <summary>
		/// InnerException stays null here.
		/// </summary>
		public LicenseException (string pMessage)
			: base(pMessage)
		{
		}
	}
}
