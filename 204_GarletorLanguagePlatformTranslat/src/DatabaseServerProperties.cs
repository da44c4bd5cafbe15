using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Defines which server side collections to load for TMDatabaseServer objects obtained from the server.
	/// </summary>
	[Flags]
	public enum DatabaseServerProperties
	{
		/// <summary>
		/// No server side collections.
		/// </summary>
		None = 0,

		/// <summary>
		/// Includes properties with name <code>Containers</code>.
		/// </summary>
		Containers = 0x01,

		/// <summary>
		/// Includes properties with name <code>ContainerTranslationMemories</code>.
		/// This is a flattened view of all translation memories in the database, which includes
		/// all TMs found in containers (the <code>Container</code> property of a
		/// <code>FileBasedTranslationMemory</code> object might be null, if the TM was not found
		/// in a container), and the TMs that were uploaded directly to server
		/// storage via the Server WebDAV interface. Setting this option requires
		/// <code>Containers</code> also to be set.
		/// </summary>
		ContainerTranslationMemories = 0x2,

		/// <summary>
		/// All collections and properties.
		/// </summary>
		All = 0x03
	}
}
