using System;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.IO.TMX
{
	/// <summary>
	/// How a <see cref="TMXReader"/> turns TMX units into translation units.
	/// </summary>
	public class TMXReaderSettings
	{
		/// <param name="context">The language direction units are read in.</param>
		/// <param name="plainText">Drop tags: placeholders become their text, other tags go.</param>
		/// <param name="resolveNeutralCultures">A variant of the context's language in another region, or
		/// in none, counts as that language; otherwise only the context's own culture does.</param>
		/// <param name="skipUnknownLanguages">A variant in a language no culture is known for is passed over;
		/// otherwise reading fails on it.</param>
		public TMXReaderSettings(TUStreamContext context, bool plainText, bool resolveNeutralCultures, bool skipUnknownLanguages)
		{
			Context = context ?? throw new ArgumentNullException(nameof(context));
			PlainText = plainText;
			ResolveNeutralCultures = resolveNeutralCultures;
			SkipUnknownLanguages = skipUnknownLanguages;
			CleanupMode = ImportSettings.ImportTUProcessingMode.ProcessCleanedTUOnly;
		}

		public TUStreamContext Context { get; }

		public bool PlainText { get; set; }

		public bool ResolveNeutralCultures { get; set; }

		public bool SkipUnknownLanguages { get; set; }

		/// <summary>
		/// Whether units come as written (<see cref="ImportSettings.ImportTUProcessingMode.ProcessRawTUOnly"/>) or
		/// cleaned up: white space runs in text made single spaces and trimmed at the segment's ends.
		/// </summary>
		public ImportSettings.ImportTUProcessingMode CleanupMode { get; set; }
	}
}
