using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.IO.Streams
{
	/// <summary>
	/// A translation unit read from, or to be written to, a stream.
	/// </summary>
	public class TUEvent : Event
	{
		public TUEvent(TranslationUnit translationUnit)
		{
			TranslationUnit = translationUnit;
		}

		public TranslationUnit TranslationUnit { get; }
	}
}
