/*
 * Creates a temporary file-based memory holding one en-US to de-DE unit, then checks that a
 * TranslationProviderCache opens it from its Uri with that unit and returns the very same instance
 * on a second lookup. A Uri for a file that doesn't exist makes CreateTranslationProvider throw
 * FileNotFoundException.
 */
using System;
using System.Globalization;
using System.IO;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
	/// <summary>
	/// The project's translation provider cache opens file-based translation memories by their address.
	/// </summary>
	public class TranslationProviderCacheTests
	{
		[Fact]
		public void TheCacheOpensAFileBasedMemoryByItsAddressAndRefusesAMissingFile()
		{
			CultureInfo en = CultureInfo.GetCultureInfo("en-US");
			CultureInfo de = CultureInfo.GetCultureInfo("de-DE");
			// A Guid name gives each run its own fresh file in the temp folder.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdltm");
			IFileBasedTranslationMemory created = new TranslationProviderManager().CreateFileBasedTranslationMemory(path, null, en, de,
				FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			Segment source = new Segment(en);
			source.Add("Open the cover.");
			Segment target = new Segment(de);
			target.Add("Öffnen Sie die Abdeckung.");
			created.GetLanguageDirection(new LanguagePair(en, de)).AddTranslationUnit(new TranslationUnit(source, target), new ImportSettings());

			TranslationProviderCache cache = new TranslationProviderCache();
			IFileBasedTranslationMemory opened = Assert.IsAssignableFrom<IFileBasedTranslationMemory>(cache.GetTranslationProvider(created.Uri, null, null, false));
			// Exactly the one unit added above must be readable through the opened memory.
			Assert.Equal(1, opened.GetLanguageDirection(new LanguagePair(en, de)).GetTranslationUnitCount());
			// Assert.Same: the second lookup of the same Uri returns the cached instance, not a
			// newly opened one.
			Assert.Same(opened, cache.GetTranslationProvider(created.Uri, null, null, false));

			// A Uri for a path that is never created.
			Uri missing = FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdltm"));
			// The missing-file case goes through CreateTranslationProvider rather than the cached
			// lookup used above.
			Assert.Throws<FileNotFoundException>(() => cache.CreateTranslationProvider(missing, null, null));
		}
	}
}
