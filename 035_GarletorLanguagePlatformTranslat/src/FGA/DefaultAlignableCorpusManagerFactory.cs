namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
	/// <summary>
	/// Makes the alignable corpus manager of a call.
	/// </summary>
	internal static class DefaultAlignableCorpusManagerFactory
	{
		public static IAlignableCorpusManagerAsync GetAlignableCorpusManager(ReadOnlyCallContext context)
		{
			return new AlignableCorpusManager(context);
		}
	}
}
