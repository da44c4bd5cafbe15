using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Licensing
{
	/// <summary>
	/// Thrown where the server refuses a call for want of a licence; the translation environment shows its own message
	/// for it.
	/// </summary>
	public class LicensingException : Exception
	{
		public LicensingException(string message) : base(message)
		{
		}
	}
}
