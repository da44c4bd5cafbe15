using System;
using System.Threading;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory kept in one file on this machine.
	/// </summary>
	public interface IFileBasedTranslationMemory : ITranslationMemory
	{
		/// <summary>The path of the memory's file.</summary>
		string FilePath { get; }

		/// <summary>The memory's one language direction.</summary>
		ITranslationMemoryLanguageDirection LanguageDirection { get; }

		int GetTranslationUnitCount();

		/// <summary>
		/// Whether units were indexed with other tokenization settings than the memory keeps now; null when its
		/// storage can't tell.
		/// </summary>
		bool? ReindexRequired { get; }

		/// <summary>How many units were indexed with other tokenization settings than the memory keeps now.</summary>
		int TuCountForReindex { get; }

		/// <summary>Whether the memory aligns its units' fragments, and how; a change is kept when it is saved.</summary>
		FGASupport FGASupport { get; set; }

		/// <summary>
		/// Saves the memory, then indexes again the units indexed with other tokenization settings and recomputes
		/// the fuzzy index statistics when they are due, reporting each stage; stops between batches once
		/// <paramref name="cancellationToken"/> is cancelled.
		/// </summary>
		void Save(IProgress<TranslationMemoryProgress> progress, CancellationToken cancellationToken);
	}
}
