namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	/// <summary>
	/// What the message bus carries; consumers register for a message type.
	/// </summary>
	public interface IMessage
	{
	}
}
