namespace Garletor.LanguagePlatform.IO.Streams
{
	/// <summary>
	/// The last event of a stream: no units follow.
	/// </summary>
	public class EndOfInputEvent : Event
	{
	}
}
