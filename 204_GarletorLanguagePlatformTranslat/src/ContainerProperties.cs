using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Defines which server side collections and/or properties to load for TMContainer objects
	/// obtained from the server.
	/// </summary>
	[Flags]
	public enum ContainerProperties
	{
		/// <summary>
		/// No server side collections or properties.
		/// </summary>
		None = 0,

		/// <summary>
		/// Includes properties with name <code>DatabaseServer</code>.
		/// </summary>
		DatabaseServer = 0x01,

		/// <summary>
		/// Includes collection <code>TranslationMemories</code>.
		/// </summary>
		TranslationMemories = 0x2,

		/// <summary>
		/// All collections and properties.
		/// </summary>
		All = 0x03
	}
}
