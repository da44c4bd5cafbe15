using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// How far an import has come: the units read, those imported, and those that failed.
	/// </summary>
	[DataContract]
	public class ImportStatistics
	{
		[DataMember]
		public int TotalRead { get; set; }

		[DataMember]
		public int TotalImported { get; set; }

		[DataMember]
		public int Errors { get; set; }
	}
}
