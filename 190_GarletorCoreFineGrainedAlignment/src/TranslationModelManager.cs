using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.Core.FineGrainedAlignment.Maps;
using Garletor.Core.FineGrainedAlignment.Model;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Manages the translation models of a storage, resolving their cultures through a culture metadata manager.
	/// A model holds, for each source word and target word found together in a pair, how strongly they go
	/// together over the corpus: the phi coefficient squared (the chi-squared statistic of their two-by-two table of
	/// pairs, divided by the number of pairs), from 0 (independent) to 1 (always together, never apart). Words are
	/// compared in lower case.
	/// </summary>
	public class TranslationModelManager : ITranslationModelManager
	{
		/// <summary>The least association a model keeps and an alignment takes.</summary>
		private const double MinAssociation = 0.1;

		/// <summary>How many pairs or entries go by between two progress reports.</summary>
		private const int ProgressInterval = 100;

		public TranslationModelManager(ITranslationModelStorage storage, ICultureMetadataManager cultureMetadataManager)
		{
			Storage = storage ?? throw new ArgumentNullException(nameof(storage));
			CultureMetadataManager = cultureMetadataManager ?? throw new ArgumentNullException(nameof(cultureMetadataManager));
		}

		public ITranslationModelStorage Storage { get; }

		public ICultureMetadataManager CultureMetadataManager { get; }

		public async Task<bool> BuildModelAsync(TranslationModelId modelId, IAlignableCorpus corpus, int pairCount,
			Action<TranslationModelProgressEventArgs> progress)
		{
			if (Cancelled(progress, TranslationModelProgressStage.Preparing, 0, pairCount))
				return false;

			// Encoding: each word gets a key on its side; the maps tell which pairs hold a word and which keys a pair holds.
			Dictionary<string, int> sourceKeys = new Dictionary<string, int>();
			Dictionary<string, int> targetKeys = new Dictionary<string, int>();
			TokenPairIdMap sourcePairs = new TokenPairIdMap();
			TokenPairIdMap targetPairs = new TokenPairIdMap();
			PairIdTokenMap pairTokens = new PairIdTokenMap();
			int pairs = 0;
			IPairEnumerator enumerator = corpus.GetPairEnumerator();
			while (await enumerator.MoveNextAsync())
			{
				IAlignableContentPair pair = enumerator.Current;
				foreach (string word in Words(pair.SourceSegment).Select(w => w.word))
				{
					sourcePairs.Add(word, pair.Id);
					pairTokens.AddSourceTokenId(pair.Id, KeyOf(sourceKeys, word));
				}
				foreach (string word in Words(pair.TargetSegment).Select(w => w.word))
				{
					targetPairs.Add(word, pair.Id);
					pairTokens.AddTargetTokenId(pair.Id, KeyOf(targetKeys, word));
				}
				pairs++;
				if (pairs % ProgressInterval == 0 && Cancelled(progress, TranslationModelProgressStage.Encoding, pairs, Math.Max(pairs, pairCount)))
					return false;
			}

			// Computing: in how many pairs each source key is found with each target key.
			IReadOnlyCollection<TranslationModelTuMatrixRequest> requests = pairTokens.GetMatrixRequestCollection();
			Dictionary<(int, int), int> together = new Dictionary<(int, int), int>();
			int computed = 0;
			foreach (TranslationModelTuMatrixRequest request in requests)
			{
				foreach (int s in request.SourceKeys)
				{
					foreach (int t in request.TargetKeys)
					{
						together.TryGetValue((s, t), out int n);
						together[(s, t)] = n + 1;
					}
				}
				computed++;
				if (computed % ProgressInterval == 0 && Cancelled(progress, TranslationModelProgressStage.Computing, computed, requests.Count))
					return false;
			}

			// Analysing: the association of each word pair found together.
			List<TranslationModelVocabEntry> sourceVocab = Vocab(sourceKeys, sourcePairs);
			List<TranslationModelVocabEntry> targetVocab = Vocab(targetKeys, targetPairs);
			int[] sourceCounts = Counts(sourceVocab);
			int[] targetCounts = Counts(targetVocab);
			List<TranslationModelMatrixEntry> matrix = new List<TranslationModelMatrixEntry>();
			foreach (KeyValuePair<(int source, int target), int> cell in together)
			{
				double value = PhiSquared(cell.Value, sourceCounts[cell.Key.source], targetCounts[cell.Key.target], pairs);
				if (value >= MinAssociation)
					matrix.Add(new TranslationModelMatrixEntry { SourceKey = cell.Key.source, TargetKey = cell.Key.target, Value = value });
			}
			if (Cancelled(progress, TranslationModelProgressStage.Analysing, together.Count, together.Count))
				return false;

			if (Cancelled(progress, TranslationModelProgressStage.Saving, 0, 1))
				return false;
			await Storage.ClearTranslationModelAsync(modelId);
			await Storage.SaveTranslationModelVocabAsync(modelId, false, sourceVocab);
			await Storage.SaveTranslationModelVocabAsync(modelId, true, targetVocab);
			await Storage.WriteTranslationModelDataAsync(modelId, matrix);
			await Storage.SaveTranslationModelDetailsAsync(modelId, DateTime.UtcNow, pairs);
			progress?.Invoke(new TranslationModelProgressEventArgs(TranslationModelProgressStage.Saving, 1, 1));
			return true;
		}

		/// <summary>
		/// Each source word is matched with the target word it goes with most strongly, the strongest first; a word
		/// is matched once at most, and only where the model's association reaches the least it keeps.
		/// </summary>
		public async Task<LiftAlignedSpanPairSet> AlignAsync(TranslationModelId modelId, Segment sourceSegment, Segment targetSegment)
		{
			List<(int index, string word)> sourceWords = Words(sourceSegment).ToList();
			List<(int index, string word)> targetWords = Words(targetSegment).ToList();
			LiftAlignedSpanPairSet result = new LiftAlignedSpanPairSet((short)sourceSegment.Tokens.Count, (short)targetSegment.Tokens.Count);
			if (sourceWords.Count == 0 || targetWords.Count == 0)
				return result;

			Dictionary<string, int> sourceKeys = (await Storage.LoadTranslationModelVocabAsync(modelId, false, sourceWords.Select(w => w.word).Distinct()))
				.ToDictionary(v => v.Token, v => v.Key);
			Dictionary<string, int> targetKeys = (await Storage.LoadTranslationModelVocabAsync(modelId, true, targetWords.Select(w => w.word).Distinct()))
				.ToDictionary(v => v.Token, v => v.Key);
			Dictionary<(int, int), double> matrix = (await Storage.ReadTranslationModelDataAsync(modelId,
					new HashSet<int>(sourceKeys.Values), new HashSet<int>(targetKeys.Values)))
				.ToDictionary(e => (e.SourceKey, e.TargetKey), e => e.Value);

			var candidates =
				from s in sourceWords
				where sourceKeys.ContainsKey(s.word)
				from t in targetWords
				where targetKeys.ContainsKey(t.word) && matrix.ContainsKey((sourceKeys[s.word], targetKeys[t.word]))
				let value = matrix[(sourceKeys[s.word], targetKeys[t.word])]
				orderby value descending, s.index, t.index
				select (s: s.index, t: t.index, value);
			HashSet<int> sourceTaken = new HashSet<int>();
			HashSet<int> targetTaken = new HashSet<int>();
			foreach (var candidate in candidates.Where(c => c.value >= MinAssociation))
			{
				if (sourceTaken.Contains(candidate.s) || targetTaken.Contains(candidate.t))
					continue;
				sourceTaken.Add(candidate.s);
				targetTaken.Add(candidate.t);
				result.Add(new LiftAlignedSpanPair(new LiftSpan((short)candidate.s, 1), new LiftSpan((short)candidate.t, 1), candidate.value));
			}
			return result;
		}

		/// <summary>The word tokens of a tokenized segment, by their index among its tokens, in lower case.</summary>
		private static IEnumerable<(int index, string word)> Words(Segment segment)
		{
			if (segment?.Tokens == null)
				yield break;
			for (int i = 0; i < segment.Tokens.Count; i++)
			{
				if (segment.Tokens[i].IsWord && !string.IsNullOrEmpty(segment.Tokens[i].Text))
					yield return (i, segment.Tokens[i].Text.ToLower(CultureInfo.InvariantCulture));
			}
		}

		private static int KeyOf(Dictionary<string, int> keys, string word)
		{
			if (!keys.TryGetValue(word, out int key))
				keys.Add(word, key = keys.Count);
			return key;
		}

		private static List<TranslationModelVocabEntry> Vocab(Dictionary<string, int> keys, TokenPairIdMap pairs)
		{
			return keys.Select(k => new TranslationModelVocabEntry { Key = k.Value, Token = k.Key, Occurrences = pairs.GetPairIds(k.Key).Count })
				.OrderBy(v => v.Key).ToList();
		}

		private static int[] Counts(List<TranslationModelVocabEntry> vocab)
		{
			return vocab.Select(v => v.Occurrences).ToArray();
		}

		/// <summary>
		/// The phi coefficient squared of a source and a target word: found together in <paramref name="both"/> of
		/// <paramref name="pairs"/> pairs, the source in <paramref name="source"/>, the target in <paramref name="target"/>.
		/// 0 where they go together less than by chance, or where one is found in every pair.
		/// </summary>
		private static double PhiSquared(int both, int source, int target, int pairs)
		{
			double a = both, b = source - both, c = target - both, d = pairs - source - target + both;
			double cross = a * d - b * c;
			double margins = (a + b) * (c + d) * (a + c) * (b + d);
			return cross <= 0 || margins <= 0 ? 0 : cross * cross / margins;
		}

		private static bool Cancelled(Action<TranslationModelProgressEventArgs> progress, TranslationModelProgressStage stage, int number, int limit)
		{
			if (progress == null)
				return false;
			TranslationModelProgressEventArgs args = new TranslationModelProgressEventArgs(stage, number, limit);
			progress(args);
			return args.Cancel;
		}
	}
}
