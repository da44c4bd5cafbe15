using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Where a translation unit's translation came from. Stored as a number; keep the values.
	/// </summary>
	[DataContract]
	public enum TranslationUnitOrigin
	{
		[EnumMember]
		Unknown = 0,
		[EnumMember]
		TM = 1,
		[EnumMember]
		MachineTranslation = 2,
		[EnumMember]
		Alignment = 3,
		[EnumMember]
		ContextTM = 4,
		[EnumMember]
		AdaptiveMachineTranslation = 5,
		[EnumMember]
		Nmt = 6,
		[EnumMember]
		AutomaticTranslation = 7,
		/// <summary>
		/// A translation memory unit that was taken without a lookup.
		/// </summary>
		[EnumMember]
		TmNoLookup = 8
	}
}
