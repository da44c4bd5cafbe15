using System;
using Garletor.Core.Globalization;

namespace Garletor.Core.FineGrainedAlignment.StorageImpl.Model
{
	/// <summary>
	/// One row of a model's details as the storage reads them: the model with one of the corpora it was
	/// built from (a model built from several corpora gives one row each).
	/// </summary>
	internal class TranslationModelDetailRow
	{
		public TranslationModelDetailRow(int modelId, string name, CultureCode sourceCulture, CultureCode targetCulture,
			DateTime? modelDate, int sampleCount, int version, AlignableCorpusId corpusId)
		{
			ModelId = modelId;
			Name = name;
			SourceCulture = sourceCulture;
			TargetCulture = targetCulture;
			ModelDate = modelDate;
			SampleCount = sampleCount;
			Version = version;
			CorpusId = corpusId;
		}

		public int ModelId { get; }
		public string Name { get; }
		public CultureCode SourceCulture { get; }
		public CultureCode TargetCulture { get; }
		/// <summary>When the model was last built; null before it was.</summary>
		public DateTime? ModelDate { get; }
		/// <summary>The number of units the model was built from; -1 when not recorded.</summary>
		public int SampleCount { get; }
		public int Version { get; }
		public AlignableCorpusId CorpusId { get; }
	}
}
