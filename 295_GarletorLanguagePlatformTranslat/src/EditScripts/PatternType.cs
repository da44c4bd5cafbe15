using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// How a search and replace reads its pattern: as plain text or as a regular expression.
	/// </summary>
	[DataContract]
	public enum PatternType
	{
		[EnumMember] Literal,
		[EnumMember] RegEx
	}
}
