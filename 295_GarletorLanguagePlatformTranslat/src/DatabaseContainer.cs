using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A container of translation memories in a database: the provider and either a connection
	/// string or the server, database and credentials to build one.
	/// </summary>
	[DataContract]
	public class DatabaseContainer : Container
	{
		public DatabaseContainer()
		{
		}

		public DatabaseContainer(string providerId, string connectionString)
		{
			ProviderId = providerId;
			ConnectionString = connectionString;
		}

		[DataMember]
		public string ProviderId { get; set; }

		[DataMember]
		public string ConnectionString { get; set; }

		[DataMember]
		public string ReadOnlyConnectionString { get; set; }

		[DataMember]
		public string Server { get; set; }

		[DataMember]
		public string Database { get; set; }

		[DataMember]
		public string UserId { get; set; }

		[DataMember]
		public string Password { get; set; }

		[DataMember]
		public bool UseIntegratedSecurity { get; set; }
	}
}
