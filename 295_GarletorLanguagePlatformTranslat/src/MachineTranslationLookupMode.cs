using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// When a server-based translation memory search also asks machine translation.
	/// </summary>
	[DataContract]
	public enum MachineTranslationLookupMode
	{
		[EnumMember] None,
		[EnumMember] AsFallback,
		[EnumMember] Always,
		[EnumMember] NTM,
		/// <summary>No machine translation lookup: the name the project's tasks use for <see cref="None"/>.</summary>
		Off = None,
		/// <summary>
		/// No machine translation lookup (same as <see cref="None"/>).
		/// </summary>
		MachineTranslationExcluded = None
	}
}
