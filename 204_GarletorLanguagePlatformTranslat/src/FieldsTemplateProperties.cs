using System;
using System.Linq;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Defines which server side collections and/or properties to load for ServerBasedFieldsTemplate objects
	/// obtained from the server.
	/// </summary>
	[Flags]
	public enum FieldsTemplateProperties
	{
		/// <summary>
		/// No server side collections or properties.
		/// </summary>
		None = 0,

		/// <summary>
		/// Includes all fields
		/// </summary>
		Fields = 0x01,

		/// <summary>
		/// Includes all translation memories that this template is applied to
		/// (in the FileBasedTranslationMemories property).  This will cause the system to examine all translation memories
		/// in the server to find the ones that that use this this template.
		/// </summary>
		TranslationMemories = 0x2,

		/// <summary>
		/// All collections and properties.
		/// </summary>
		All = 0x03
	}
}
