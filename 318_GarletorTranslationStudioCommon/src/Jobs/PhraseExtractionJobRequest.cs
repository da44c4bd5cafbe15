using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.IO.TMX;

namespace Garletor.TranslationStudio.Common.Jobs
{
	/// <summary>
	/// Generates an AutoSuggest dictionary from the units of a TMX file: the phrases of one to three words of their
	/// source segments, each with the phrase of their target segments it most often goes with (scored by how often
	/// both occur together against how often each occurs, the Dice coefficient; of equal scores, the phrase nearest
	/// in words, then the longest). The dictionary is a SQLite file:
	/// its languages in table C (keys "s" and "t"), its entries in table T (source phrase, target phrase, score), as
	/// <see cref="AutoSuggest.AutoSuggestUtil"/> reads it.
	/// </summary>
	public class PhraseExtractionJobRequest : AbstractJobRequest
	{
		private const int MaximumPhraseLength = 3;

		/// <summary>Phrases seen fewer times than this are left out: a single occurrence proves nothing.</summary>
		private const int MinimumOccurrences = 2;

		/// <summary>The lowest score a phrase pair needs to be kept.</summary>
		private const double MinimumScore = 0.5;

		private static readonly Regex Word = new Regex(@"[\p{L}\p{N}]+(?:['\u2019\-][\p{L}\p{N}]+)*");

		private readonly string _translationMemoryFilePath;
		private readonly Language _sourceLanguage;
		private readonly Language _targetLanguage;
		private readonly int _maximumTranslationUnitsToProcess;
		private readonly string _autoSuggestDictionaryFilePath;

		public PhraseExtractionJobRequest(string translationMemoryFilePath, Language sourceLanguage, Language targetLanguage,
			int maximumTranslationUnitsToProcess, string autoSuggestDictionaryFilePath)
			: base(StringResources.PhraseExtractionJobRequest_Name, true)
		{
			_translationMemoryFilePath = translationMemoryFilePath;
			_sourceLanguage = sourceLanguage;
			_targetLanguage = targetLanguage;
			_maximumTranslationUnitsToProcess = maximumTranslationUnitsToProcess;
			_autoSuggestDictionaryFilePath = autoSuggestDictionaryFilePath;
		}

		/// <summary>How many entries the dictionary got.</summary>
		public int EntryCount { get; private set; }

		public override void Execute(IJobExecutionContext context)
		{
			context.ReportProgress(0, StringResources.PhraseExtractionJobRequest_Progress_Initializing);
			var units = ReadUnits(context);
			if (context.CancelRequested)
			{
				return;
			}

			context.ReportProgress(15, StringResources.PhraseExtractionJobRequest_Progress_Encoding);
			var sourcePhrases = units.Select(unit => GetPhrases(unit.Item1)).ToList();
			var targetPhrases = units.Select(unit => GetPhrases(unit.Item2)).ToList();

			context.ReportProgress(30, StringResources.PhraseExtractionJobRequest_Progress_WordAlignment);
			var sourceCounts = Count(sourcePhrases);
			var targetCounts = Count(targetPhrases);

			context.ReportProgress(45, StringResources.PhraseExtractionJobRequest_Progress_Probability);
			var pairCounts = new Dictionary<Tuple<string, string>, int>();
			for (int i = 0; i < units.Count && !context.CancelRequested; i++)
			{
				foreach (string source in sourcePhrases[i].Where(p => sourceCounts[p] >= MinimumOccurrences))
				{
					foreach (string target in targetPhrases[i].Where(p => targetCounts[p] >= MinimumOccurrences))
					{
						var pair = Tuple.Create(source, target);
						pairCounts.TryGetValue(pair, out int count);
						pairCounts[pair] = count + 1;
					}
				}
			}

			if (context.CancelRequested)
			{
				return;
			}

			context.ReportProgress(65, StringResources.PhraseExtractionJobRequest_Progress_ComputeBilingual);
			var entries = pairCounts
				.Where(pair => pair.Value >= MinimumOccurrences)
				.Select(pair => new { Source = pair.Key.Item1, Target = pair.Key.Item2, Count = pair.Value,
					Score = 2.0 * pair.Value / (sourceCounts[pair.Key.Item1] + targetCounts[pair.Key.Item2]) })
				.Where(entry => entry.Score >= MinimumScore)
				.GroupBy(entry => entry.Source)
				.Select(group => group.OrderByDescending(entry => entry.Score)
					.ThenBy(entry => Math.Abs(WordCount(entry.Target) - WordCount(entry.Source)))
					.ThenByDescending(entry => entry.Target.Length).First())
				.ToList();

			context.ReportProgress(80, StringResources.PhraseExtractionJobRequest_Progress_StoreBilingual);
			Store(entries.Select(entry => Tuple.Create(entry.Source, entry.Target, entry.Score)));
			EntryCount = entries.Count;

			context.ReportProgress(100, StringResources.PhraseExtractionJobRequest_Progress_Completed);
		}

		/// <summary>The plain source and target texts of the units, as many as may be processed (all for none).</summary>
		private List<Tuple<string, string>> ReadUnits(IJobExecutionContext context)
		{
			var units = new List<Tuple<string, string>>();
			var streamContext = new TUStreamContext(_sourceLanguage.CultureInfo, _targetLanguage.CultureInfo);
			using (var reader = new TMXReader(_translationMemoryFilePath, new TMXReaderSettings(streamContext, true, false, true)))
			{
				for (var e = reader.Read(); e != null && !context.CancelRequested; e = reader.Read())
				{
					if (e is TUEvent tu && tu.TranslationUnit.SourceSegment != null && tu.TranslationUnit.TargetSegment != null)
					{
						units.Add(Tuple.Create(tu.TranslationUnit.SourceSegment.ToPlain(), tu.TranslationUnit.TargetSegment.ToPlain()));
						if (_maximumTranslationUnitsToProcess > 0 && units.Count >= _maximumTranslationUnitsToProcess)
						{
							break;
						}
					}
				}
			}

			return units;
		}

		/// <summary>The distinct phrases of one to <see cref="MaximumPhraseLength"/> words of a text.</summary>
		private static HashSet<string> GetPhrases(string text)
		{
			var words = Word.Matches(text ?? string.Empty).Cast<Match>().Select(m => m.Value).ToList();
			var phrases = new HashSet<string>();
			for (int length = 1; length <= MaximumPhraseLength; length++)
			{
				for (int start = 0; start + length <= words.Count; start++)
				{
					phrases.Add(string.Join(" ", words.Skip(start).Take(length)));
				}
			}

			return phrases;
		}

		private static int WordCount(string phrase)
		{
			return phrase.Split(' ').Length;
		}

		private static Dictionary<string, int> Count(IEnumerable<HashSet<string>> phrasesPerUnit)
		{
			var counts = new Dictionary<string, int>();
			foreach (string phrase in phrasesPerUnit.SelectMany(phrases => phrases))
			{
				counts.TryGetValue(phrase, out int count);
				counts[phrase] = count + 1;
			}

			return counts;
		}

		private void Store(IEnumerable<Tuple<string, string, double>> entries)
		{
			if (File.Exists(_autoSuggestDictionaryFilePath))
			{
				File.Delete(_autoSuggestDictionaryFilePath);
			}

			var builder = new SQLiteConnectionStringBuilder { DataSource = _autoSuggestDictionaryFilePath.Replace('\\', '/'), FailIfMissing = false };
			using (var connection = new SQLiteConnection(builder.ConnectionString))
			{
				connection.Open();
				using (var transaction = connection.BeginTransaction())
				{
					Execute(connection, "CREATE TABLE C (k TEXT PRIMARY KEY, v TEXT)");
					Execute(connection, "CREATE TABLE T (s TEXT NOT NULL, t TEXT NOT NULL, p REAL NOT NULL)");
					Execute(connection, "INSERT INTO C (k, v) VALUES (@k, @v)", ("@k", "s"), ("@v", _sourceLanguage.CultureInfo.Name));
					Execute(connection, "INSERT INTO C (k, v) VALUES (@k, @v)", ("@k", "t"), ("@v", _targetLanguage.CultureInfo.Name));
					foreach (var entry in entries)
					{
						Execute(connection, "INSERT INTO T (s, t, p) VALUES (@s, @t, @p)", ("@s", entry.Item1), ("@t", entry.Item2), ("@p", entry.Item3));
					}

					Execute(connection, "CREATE INDEX T_s ON T (s)");
					transaction.Commit();
				}
			}
		}

		private static void Execute(SQLiteConnection connection, string sql, params (string Name, object Value)[] parameters)
		{
			using (var command = new SQLiteCommand(sql, connection))
			{
				foreach (var parameter in parameters)
				{
					command.Parameters.AddWithValue(parameter.Name, parameter.Value);
				}

				command.ExecuteNonQuery();
			}
		}
	}
}
