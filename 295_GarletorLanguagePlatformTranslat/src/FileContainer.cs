using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A file that holds one translation memory, with the password that opens it.
	/// </summary>
	[DataContract]
	public class FileContainer : Container
	{
		public FileContainer()
		{
		}

		public FileContainer(string path, bool createIfNotExists)
		{
			Path = path;
			CreateIfNotExists = createIfNotExists;
		}

		[DataMember]
		public string Path { get; set; }

		[DataMember]
		public string Password { get; set; }

		[DataMember]
		public bool CreateIfNotExists { get; set; }
	}
}
