namespace Garletor.LanguagePlatform.IO.Streams
{
	/// <summary>
	/// One item of a stream of translation units: the start of the input (with what its header says),
	/// a translation unit, or the end of the input. Readers hand them out one by one; writers take
	/// them in the same order.
	/// </summary>
	public abstract class Event
	{
	}
}
