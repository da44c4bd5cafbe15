using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// What an import did with a translation unit.
	/// </summary>
	[DataContract]
	public enum Action
	{
		[EnumMember] Add,
		[EnumMember] Merge,
		[EnumMember] Overwrite,
		[EnumMember] Discard,
		[EnumMember] Delete,
		[EnumMember] Error,
		/// <summary>Not decided yet: what an import result holds until its action is known.</summary>
		[EnumMember] Unknown,
		/// <summary>The unit was added as a new entry: the name the analysis' leverage uses for <see cref="Add"/>.</summary>
		NewEntry = Add,
		/// <summary>
		/// The unit could not be handled (same as <see cref="Error"/>).
		/// </summary>
		Failed = Error
	}
}
