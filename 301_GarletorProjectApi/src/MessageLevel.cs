using System.Runtime.Serialization;

namespace Garletor.ProjectApi
{
	public enum MessageLevel
	{
		Information,
		Warning,
		Error
	}

	/// <summary>
	/// Only this enum carries [DataContract]; MessageLevel above does not.
	/// </summary>
	[DataContract]
	public enum MessageIgnoredStatus
	{
		MessageNotIgnored,
		MessageIgnoredByInstance,
		MessageIgnoredByType,
		// The names the editor's messages give them: a message that can't be ignored, and one ignored itself.
		Unknown = MessageNotIgnored,
		MessageInstanceIgnored = MessageIgnoredByInstance,
		Ignored = MessageIgnoredByInstance
	}
}
