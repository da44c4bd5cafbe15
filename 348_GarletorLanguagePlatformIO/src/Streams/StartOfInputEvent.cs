namespace Garletor.LanguagePlatform.IO.Streams
{
	/// <summary>
	/// The first event of a stream; formats derive from it to carry what their header holds.
	/// </summary>
	public class StartOfInputEvent : Event
	{
	}
}
