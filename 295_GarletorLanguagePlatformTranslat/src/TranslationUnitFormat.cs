using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The format a translation unit was imported from. Stored as a number; keep the values.
	/// </summary>
	[DataContract]
	public enum TranslationUnitFormat
	{
		[EnumMember]
		Unknown = 0,
		[EnumMember]
		TelvoDex2009 = 1,
		[EnumMember]
		TMX = 2,
		[EnumMember]
		DrarovexTranslatorsWorkbench = 3
	}
}
