using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The value types of translation unit fields. Stored as numbers; keep the values.
	/// </summary>
	[DataContract]
	public enum FieldValueType
	{
		[EnumMember]
		Unknown = 0,
		[EnumMember]
		SingleString = 1,
		[EnumMember]
		MultipleString = 2,
		[EnumMember]
		DateTime = 3,
		[EnumMember]
		SinglePicklist = 4,
		[EnumMember]
		MultiplePicklist = 5,
		[EnumMember]
		Integer = 6
	}
}
