namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// How far a long change of a translation memory (such as reindexing) has got.
	/// </summary>
	public class TranslationMemoryProgress
	{
		public TranslationMemoryProgress(int processed, int total)
		{
			Processed = processed;
			Total = total;
		}

		public int Processed { get; }

		public int Total { get; }
	}
}
