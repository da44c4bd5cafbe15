using System.Xml.Serialization;
using Garletor.Enterprise.Api.Connection;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A machine translation (moses) server connection.
	/// </summary>
	public interface IMachineTranslationServerConnection : IAbstractServerConnection, IXmlSerializable
	{
		/// <summary>
		/// Gets or sets the username in case the server is secure.
		/// </summary>
		/// <value>The username.</value>
		string Username { get; set;}

		/// <summary>
		/// Gets or sets the password in case the server is secure.
		/// </summary>
		/// <value>The password.</value>
		string Password { get; set;}
	}
}
