/*
 * Holds the status a translation memory service reports, with a message and a version; the
 * parameterless constructor leaves Status at Running, the enum's first value, and both strings
 * null.
 */
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The state of a translation memory service.
	/// </summary>
	[DataContract]
	public class ServerInfo
	{
		[DataContract]
		public enum ServerStatus
		{
			[EnumMember] Running,
			[EnumMember] Unavailable,
			[EnumMember] Maintenance
		}

		public ServerInfo()
		{
		}

		public ServerInfo(ServerStatus status, string statusMessage)
		{
			Status = status;
			StatusMessage = statusMessage;
		}

		[DataMember]
		public ServerStatus Status { get; set; }

		[DataMember]
		public string StatusMessage { get; set; }

		[DataMember]
		public string Version { get; set; }
	}
}
