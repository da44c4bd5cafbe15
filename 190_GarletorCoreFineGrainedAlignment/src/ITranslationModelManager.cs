using System;
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.LanguagePlatform.Core;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Manages the translation models kept in one <see cref="ITranslationModelStorage"/>: builds a model from
	/// a corpus and aligns segment pairs through it.
	/// </summary>
	public interface ITranslationModelManager
	{
		/// <summary>
		/// Builds the model from the corpus's <paramref name="pairCount"/> pairs in place of what it held, reporting
		/// each stage to <paramref name="progress"/>; false when the handler cancelled it (the model is unchanged).
		/// </summary>
		Task<bool> BuildModelAsync(TranslationModelId modelId, IAlignableCorpus corpus, int pairCount, Action<TranslationModelProgressEventArgs> progress);

		/// <summary>
		/// The tokens of the tokenized target that the model matches with tokens of the tokenized source, within
		/// the root pair of the whole segments.
		/// </summary>
		Task<LiftAlignedSpanPairSet> AlignAsync(TranslationModelId modelId, Segment sourceSegment, Segment targetSegment);
	}
}
