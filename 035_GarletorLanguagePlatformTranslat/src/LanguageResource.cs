using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// A language resource of a translation memory container: its kind, the language it is for
	/// (none for every language) and its data.
	/// </summary>
	[DataContract]
	public class LanguageResource
	{
		[DataMember]
		public PersistentObjectToken ResourceId { get; set; }

		[DataMember]
		public LanguageResourceType Type { get; set; }

		[DataMember]
		public string CultureName { get; set; }

		[DataMember]
		public byte[] Data { get; set; }
	}
}
