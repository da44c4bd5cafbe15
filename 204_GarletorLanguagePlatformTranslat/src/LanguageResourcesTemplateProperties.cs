using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Defines which server side collections and/or properties to load for ServerBasedLanguageResourcesTemplate objects
	/// obtained from the server.
	/// </summary>
	[Flags]
	public enum LanguageResourcesTemplateProperties
	{
		/// <summary>
		/// No server side collections or properties.
		/// </summary>
		None = 0,

		/// <summary>
		/// Includes language resources in the underlying language resources template
		/// </summary>
		LanguageResources = 0x01,

		/// <summary>
		/// Includes language resource data chunks  in the underlying language resources template
		/// </summary>
		LanguageResourcesData = 0x02,

		/// <summary>
		/// Includes all translation memories that this template is applied to
		/// (in the FileBasedTranslationMemories property).  This will cause the system to examine all translation memories
		/// in the server to find the ones that that use this this template.
		/// </summary>
		TranslationMemories = 0x04,

		/// <summary>
		/// All collections and properties.
		/// </summary>
		All = 0x07
	}
}
