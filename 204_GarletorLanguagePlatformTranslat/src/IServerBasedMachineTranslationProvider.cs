using System;
using Garletor.Enterprise.Api.Connection;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Interface for server based machine translation providers.
	/// </summary>
	public interface IServerBasedMachineTranslationProvider : ITranslationProvider
	{

		/// <summary>
		/// Gets or sets the current connection used for this provider.
		/// </summary>
		/// <value>The current connection.</value>
		IMachineTranslationServerConnection ServerConnection { get; set;}

		/// <summary>Gets or sets the id for this provider.</summary>
		/// <value>The id.</value>
		new Guid Id { get; set;}

		/// <summary>
		/// Gets or sets the current dictionary sequence used for this provider.
		/// </summary>
		/// <value>The current dictionary sequence.</value>
		string DictionarySequence { get; set;}
		
		/// <summary>
		/// Gets or sets the current dictionary project used for this provider.
		/// </summary>
		/// <value>The current dictionary project.</value>
		string DictionaryProject { get; set;}
	}
}
