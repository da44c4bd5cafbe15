using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment.Model;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Where a translation model manager keeps its models (the PostgreSQL storage of
	/// Garletor.Core.FineGrainedAlignment.StorageImpl, for one): a model's vocabulary of each side (the
	/// tokens with their keys and how many pairs hold them), its matrix (how strongly a source token goes
	/// with a target token) and when and from how many pairs it was built.
	/// </summary>
	public interface ITranslationModelStorage
	{
		/// <summary>Removes the model's vocabularies and matrix (its date and sample count stay until it is saved again).</summary>
		Task ClearTranslationModelAsync(TranslationModelId modelId);

		Task SaveTranslationModelVocabAsync(TranslationModelId modelId, bool target, IEnumerable<TranslationModelVocabEntry> vocab);

		/// <summary>The entries of the side's vocabulary for those of the tokens it holds.</summary>
		Task<List<TranslationModelVocabEntry>> LoadTranslationModelVocabAsync(TranslationModelId modelId, bool target, IEnumerable<string> tokensToLoad);

		Task WriteTranslationModelDataAsync(TranslationModelId modelId, IEnumerable<TranslationModelMatrixEntry> entries);

		/// <summary>The matrix entries of the source keys with the target keys.</summary>
		Task<List<TranslationModelMatrixEntry>> ReadTranslationModelDataAsync(TranslationModelId modelId, HashSet<int> sourceKeys, HashSet<int> targetKeys);

		Task SaveTranslationModelDetailsAsync(TranslationModelId modelId, DateTime modelDate, int sampleCount);

		/// <summary>The model's details; its date is null until it is built.</summary>
		Task<TranslationModelDetails> GetTranslationModelDetailsAsync(TranslationModelId modelId);
	}
}
