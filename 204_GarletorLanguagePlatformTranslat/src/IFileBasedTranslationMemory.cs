using System;
using System.Threading;
using Garletor.Core.FineGrainedAlignment;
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

		/// <summary>Whether a translation model can be built: the memory aligns fragments and has units.</summary>
		bool CanBuildModel { get; }

		/// <summary>Whether the translation model is due: never built, or a tenth as many units or more were added since.</summary>
		bool ShouldBuildModel { get; }

		/// <summary>The memory's translation model: its date is null until it is built.</summary>
		TranslationModelDetails ModelDetails { get; }

		/// <summary>The memory's aligner; null while it aligns no fragments or has no translation model.</summary>
		AlignerDefinition AlignerDefinition { get; }

		/// <summary>The units not aligned with the memory's translation model as it is now.</summary>
		int UnalignedTranslationUnitCount { get; }

		/// <summary>Reports each stage of <see cref="BuildModel"/>; a handler that sets Cancel stops it.</summary>
		event EventHandler<TranslationModelProgressEventArgs> TranslationModelProgress;

		/// <summary>Builds the memory's translation model from its units and makes it the memory's aligner.</summary>
		void BuildModel();

		/// <summary>
		/// Gives the units their alignment through the memory's translation model (they are not stored); none when the
		/// memory has no aligner.
		/// </summary>
		AlignResult[] AlignTranslationUnits(TranslationUnit[] translationUnits);

		/// <summary>
		/// Aligns the memory's units (all, those not aligned, or those not aligned or added again since) through its
		/// translation model, reporting how many are done; stops between batches once <paramref name="cancellationToken"/>
		/// is cancelled.
		/// </summary>
		void AlignTranslationUnits(bool unalignedOnly, bool unalignedOrPostdated, CancellationToken cancellationToken, IProgress<int> progress);

		/// <summary>
		/// Saves the memory, then indexes again the units indexed with other tokenization settings and recomputes
		/// the fuzzy index statistics when they are due, reporting each stage; stops between batches once
		/// <paramref name="cancellationToken"/> is cancelled.
		/// </summary>
		void Save(IProgress<TranslationMemoryProgress> progress, CancellationToken cancellationToken);
	}
}
