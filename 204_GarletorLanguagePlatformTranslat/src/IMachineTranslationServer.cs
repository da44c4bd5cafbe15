using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A machine translation (moses) server.
	/// </summary>
	public interface IMachineTranslationServer
	{
		/// <summary>
		/// Creates a <see cref="IServerBasedMachineTranslationProvider"/>.
		/// </summary>
		/// <returns>Instance of the <see cref="IServerBasedMachineTranslationProvider"/>.</returns>
		IServerBasedMachineTranslationProvider CreateMachineTranslationProvider();

		/// <summary>
		/// Gets the connection associated with this server instance.
		/// </summary>
		/// <value>The connection.</value>
		IMachineTranslationServerConnection ServerConnection { get;}

		/// <summary>
		/// Gets the available language pairs that are supported on this server.
		/// </summary>
		/// <value>The languages supported by this server.</value>
		LanguagePair[] Languages { get;}

		/// <summary>
		/// Gets or sets the current language direction.
		/// </summary>
		/// <value>The language direction.</value>
		LanguagePair LanguageDirection { get; set;}

		/// <summary>
		/// Gets the MT dictionary projects that are available on this server.
		/// </summary>
		/// <value>The MT dictionary projects.</value>
		string[] Projects { get;}

		/// <summary>
		/// Gets the MT dictionary sequences that are available on this server.
		/// </summary>
		/// <value>The MT dictionary sequences.</value>
		string[] Sequences { get;}
	}
}
