using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// Where translation memories and their resources are kept (a database, a file...).
	/// </summary>
	[DataContract]
	public abstract class Container
	{
		/// <summary>
		/// The user name calls through this container work under, instead of the caller's own;
		/// null or empty for the caller's.
		/// </summary>
		[DataMember]
		public string UserNameOverride { get; set; }
	}
}
