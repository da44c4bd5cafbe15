using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Defines which server side collections to load for TMLanguageDirection objects
	/// obtained from the server.
	/// </summary>
	[Flags]
	public enum LanguageDirectionProperties
	{
		/// <summary>
		/// No server side collections.
		/// </summary>
		None = 0,

		/// <summary>
		/// Includes the container that contains the translation memory.
		/// </summary>
		Container = 0x01,

		/// <summary>
		/// Includes the fields template that is applied to the translation memory (in the FieldsTemplate property).
		/// This must be specified to able to get the FieldsTemplate
		/// </summary>
		Fields = 0x02,

		/// <summary>
		/// Includes all the language resources templates that are applied to the language direction (in the LanguageResourceTemplates property).
		/// This must be specified if the LanguageResourcesTemplate property is to be loaded.
		/// </summary>
		LanguageResources = 0x04,

		/// <summary>
		/// Includes all associated import operations for this language directon
		/// </summary>
		AssociatedImports = 0x8,

		/// <summary>
		/// Includes all associated export operations for this language direction
		/// </summary>
		AssociatedExports = 0x10,

		/// <summary>
		/// All collections.
		/// </summary>
		All = 0x1e
	}
}
