/*
 * Keeps a memory's translation model in the memory's file: source and target vocabularies, a
 * matrix of values keyed by source and target vocabulary keys, and the model's date and sample
 * count stored as memory parameters. Each method turns the model id into a memory id and works
 * inside a connection scope. Clearing runs the model schema script and empties both tables.
 * Vocabulary and matrix rows are then written one entry at a time and read back only for the
 * tokens or keys asked for.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment;
using Garletor.Core.FineGrainedAlignment.Model;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The translation model a memory keeps in its file (see Sqlite/CreateTranslationModelSchemaSqlite.sql); its date
	/// and sample count are parameters of the memory.
	/// </summary>
	internal partial class SqliteStorage : ITranslationModelStorage
	{
		/// <summary>
		/// Names of the memory parameters that hold the model's date and sample count; saving and
		/// reading the details must use the same names.
		/// </summary>
		private const string ModelDateParameter = "TranslationModelDate";
		private const string ModelSampleCountParameter = "TranslationModelSampleCount";

		/// <summary>
		/// Only ids of this storage's kind carry a memory id; any other id, or null, is refused
		/// with an ArgumentException.
		/// </summary>
		private static int ModelTmId(TranslationModelId modelId)
		{
			return (modelId as StorageBasedTranslationModelId)?.TmId
				?? throw new ArgumentException("Not a model of a memory of this storage: " + modelId, nameof(modelId));
		}

		public async Task ClearTranslationModelAsync(TranslationModelId modelId)
		{
			int tmId = ModelTmId(modelId);
			using (new ConnectionScope(this))
			{
				// The model schema script runs before both model tables are emptied, all in one
				// connection scope.
				await ExecuteAsync(ReadSchema(SchemaPrefix + "CreateTranslationModelSchemaSqlite.sql"), tmId);
				await ExecuteAsync("DELETE FROM translation_model_vocab_%%", tmId);
				await ExecuteAsync("DELETE FROM translation_model_matrix_%%", tmId);
			}
		}

		public async Task SaveTranslationModelVocabAsync(TranslationModelId modelId, bool target, IEnumerable<TranslationModelVocabEntry> vocab)
		{
			using (new ConnectionScope(this))
			using (SQLiteCommand cmd = CreateCommand("INSERT INTO translation_model_vocab_%% (target, id, token, freq) VALUES (@target, @id, @token, @freq)",
				ModelTmId(modelId)))
			{
				// The target flag is stored as 1 or 0 and set once, since one call writes one side
				// of the vocabulary.
				Add(cmd, "@target", target ? 1 : 0);
				// The parameters are made once and only their values change for each entry, so the
				// same command inserts every entry; with no entries nothing is written.
				SQLiteParameter id = Add(cmd, "@id", 0), token = Add(cmd, "@token", string.Empty), freq = Add(cmd, "@freq", 0);
				foreach (TranslationModelVocabEntry entry in vocab)
				{
					id.Value = entry.Key;
					token.Value = entry.Token;
					freq.Value = entry.Occurrences;
					await cmd.ExecuteNonQueryAsync();
				}
			}
		}

		public async Task<List<TranslationModelVocabEntry>> LoadTranslationModelVocabAsync(TranslationModelId modelId, bool target, IEnumerable<string> tokensToLoad)
		{
			List<TranslationModelVocabEntry> result = new List<TranslationModelVocabEntry>();
			using (new ConnectionScope(this))
			{
				// Tokens are made distinct first so none is asked for twice; rows of all chunks
				// are appended in the order they come, and tokens not in the vocabulary get no
				// entry.
				foreach (List<string> chunk in Chunks(tokensToLoad.Distinct()))
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						cmd.CommandText = ForTm("SELECT id, token, freq FROM translation_model_vocab_%% WHERE target = @target AND token IN ("
							+ AddList(cmd, "t", chunk) + ")", ModelTmId(modelId));
						Add(cmd, "@target", target ? 1 : 0);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
						{
							while (await r.ReadAsync())
								result.Add(new TranslationModelVocabEntry { Key = r.GetInt32(0), Token = r.GetString(1), Occurrences = r.GetInt32(2) });
						}
					}
				}
			}
			return result;
		}

		public async Task WriteTranslationModelDataAsync(TranslationModelId modelId, IEnumerable<TranslationModelMatrixEntry> entries)
		{
			using (new ConnectionScope(this))
			using (SQLiteCommand cmd = CreateCommand("INSERT INTO translation_model_matrix_%% (source_key, target_key, value) VALUES (@source, @target, @value)",
				ModelTmId(modelId)))
			{
				SQLiteParameter source = Add(cmd, "@source", 0), target = Add(cmd, "@target", 0), value = Add(cmd, "@value", 0.0);
				foreach (TranslationModelMatrixEntry entry in entries)
				{
					source.Value = entry.SourceKey;
					target.Value = entry.TargetKey;
					value.Value = entry.Value;
					await cmd.ExecuteNonQueryAsync();
				}
			}
		}

		public async Task<List<TranslationModelMatrixEntry>> ReadTranslationModelDataAsync(TranslationModelId modelId, HashSet<int> sourceKeys, HashSet<int> targetKeys)
		{
			List<TranslationModelMatrixEntry> result = new List<TranslationModelMatrixEntry>();
			using (new ConnectionScope(this))
			{
				// Every source chunk is paired with every target chunk, so each source and target
				// key pair falls in exactly one query; for example, 2 source chunks and 3 target
				// chunks make 6 queries.
				foreach (List<int> sourceChunk in Chunks(sourceKeys))
				{
					foreach (List<int> targetChunk in Chunks(targetKeys))
					{
						using (SQLiteCommand cmd = CreateCommand(string.Empty))
						{
							cmd.CommandText = ForTm("SELECT source_key, target_key, value FROM translation_model_matrix_%% WHERE source_key IN ("
								+ AddList(cmd, "s", sourceChunk) + ") AND target_key IN (" + AddList(cmd, "t", targetChunk) + ")", ModelTmId(modelId));
							using (DbDataReader r = await cmd.ExecuteReaderAsync())
							{
								while (await r.ReadAsync())
									result.Add(new TranslationModelMatrixEntry { SourceKey = r.GetInt32(0), TargetKey = r.GetInt32(1), Value = r.GetDouble(2) });
							}
						}
					}
				}
			}
			return result;
		}

		public async Task SaveTranslationModelDetailsAsync(TranslationModelId modelId, DateTime modelDate, int sampleCount)
		{
			int tmId = ModelTmId(modelId);
			using (new ConnectionScope(this))
			{
				// The normalized date is written in the round-trip format with the invariant
				// culture, so parsing it with RoundtripKind gives back the same value and kind.
				await SetParameterAsync(tmId, ModelDateParameter, Normalize(modelDate).ToString("o", CultureInfo.InvariantCulture));
				await SetParameterAsync(tmId, ModelSampleCountParameter, sampleCount.ToString(CultureInfo.InvariantCulture));
			}
		}

		public async Task<TranslationModelDetails> GetTranslationModelDetailsAsync(TranslationModelId modelId)
		{
			int tmId = ModelTmId(modelId);
			using (new ConnectionScope(this))
			{
				TranslationMemory tm = await GetTmAsync(tmId);
				// A missing memory gives null rather than details.
				if (tm == null)
					return null;
				string date = await GetParameterAsync(tmId, ModelDateParameter);
				// A missing or unreadable sample count leaves sampleCount at 0.
				int.TryParse(await GetParameterAsync(tmId, ModelSampleCountParameter), NumberStyles.Integer, CultureInfo.InvariantCulture, out int sampleCount);
				return new TranslationModelDetails
				{
					ModelId = modelId,
					Name = tm.Name,
					SourceCulture = new CultureCode(tm.LanguageDirection.SourceCulture),
					TargetCulture = new CultureCode(tm.LanguageDirection.TargetCulture),
					ModelDate = date == null ? null : DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
					SampleCount = sampleCount
				};
			}
		}
	}
}
