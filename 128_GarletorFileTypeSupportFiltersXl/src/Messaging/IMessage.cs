namespace Garletor.FileTypeSupport.Filters.Xliff2.Messaging
{
	/// <summary>
	/// A message that travels over the message bus; the bus routes it by its runtime type.
	/// </summary>
	internal interface IMessage
	{
	}
}
