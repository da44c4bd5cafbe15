using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The searches of a memory in its file: by hash (exact, duplicates), by fuzzy index features and by the hashes
	/// of alignment fragments. A filter given to a search is applied to the units it finds.
	/// </summary>
	internal partial class SqliteStorage
	{
		/// <summary>
		/// The units with one of the source hashes.
		/// </summary>
		public async Task<List<TranslationUnit>> ExactSearchAsync(int tmId, List<long> sourceHashes, FilterExpression filter)
		{
			List<int> ids = await IdsWithHashesAsync(tmId, "source_hash", sourceHashes, "id");
			return await FilterAsync(tmId, await ReadUnitsAsync(tmId, ids, filter == null ? UnitParts.Row : UnitParts.Attributes), filter);
		}

		/// <summary>
		/// The units with one of the source hashes that meet the filter, at most maxHits, the most recently changed
		/// first; with their field values when asked for, and their contexts.
		/// </summary>
		public async Task<List<TranslationUnit>> ExactSearchAsync(FieldDefinitions fd, int tmId, List<long> sourceHashes, int maxHits, FilterExpression hardFilter, bool needAttribs)
		{
			List<int> ids = await IdsWithHashesAsync(tmId, "source_hash", sourceHashes.Distinct(), "change_date DESC, id DESC");
			UnitParts parts = UnitParts.Contexts | UnitParts.IdContexts | (needAttribs || hardFilter != null ? UnitParts.Attributes : UnitParts.Row);
			return await FirstMatchesAsync(tmId, ids, parts, hardFilter, maxHits);
		}

		/// <summary>
		/// The ids of the units whose hash column holds one of the hashes, in the order given.
		/// </summary>
		private async Task<List<int>> IdsWithHashesAsync(int tmId, string column, IEnumerable<long> hashes, string orderBy)
		{
			List<(int id, DateTime changed)> rows = new List<(int, DateTime)>();
			using (new ConnectionScope(this))
			{
				foreach (List<long> chunk in Chunks(hashes))
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						cmd.CommandText = ForTm("SELECT id, change_date FROM translation_units_%% WHERE " + column + " IN (" + AddList(cmd, "h", chunk) + ") ORDER BY " + orderBy, tmId);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
							while (await r.ReadAsync())
								rows.Add((GetInt32(r, 0), r.GetDateTime(1)));
					}
				}
			}
			// Chunks are ordered each on their own; the whole is ordered again the same way.
			return orderBy == "id" ? rows.Select(r => r.id).OrderBy(id => id).ToList()
				: rows.OrderByDescending(r => r.changed).ThenByDescending(r => r.id).Select(r => r.id).ToList();
		}

		/// <summary>
		/// The first units of the ids (in their order) that meet the filter, at most count.
		/// </summary>
		private async Task<List<TranslationUnit>> FirstMatchesAsync(int tmId, List<int> ids, UnitParts parts, FilterExpression filter, int count)
		{
			List<TranslationUnit> result = new List<TranslationUnit>();
			using (new ConnectionScope(this))
			{
				for (int start = 0; start < ids.Count && result.Count < count; start += ValuesPerCommand)
				{
					List<TranslationUnit> units = await ReadUnitsAsync(tmId, ids.Skip(start).Take(filter == null ? count : ValuesPerCommand), parts);
					result.AddRange((await FilterAsync(tmId, units, filter)).Take(count - result.Count));
					if (filter == null)
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// The units of the source and target hash pairs (the pair at the same index of both lists).
		/// </summary>
		public async Task<List<TranslationUnit>> DuplicateSearchAsync(int tmId, List<long> sourceHashes, List<long> targetHashes)
		{
			HashSet<int> ids = new HashSet<int>();
			using (new ConnectionScope(this))
			{
				for (int i = 0; i < sourceHashes.Count; i++)
				{
					using (SQLiteCommand cmd = CreateCommand("SELECT id FROM translation_units_%% WHERE source_hash = @source_hash AND target_hash = @target_hash", tmId))
					{
						Add(cmd, "@source_hash", sourceHashes[i]);
						Add(cmd, "@target_hash", targetHashes[i]);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
							while (await r.ReadAsync())
								ids.Add(GetInt32(r, 0));
					}
				}
				return await ReadUnitsAsync(tmId, ids.OrderBy(id => id), UnitParts.Row);
			}
		}

		/// <summary>
		/// The next units, in the order of their source (or target) hash and id after the position given (before it,
		/// going back; from the first or last with unit id 0), whose segment another unit shares.
		/// </summary>
		public async Task<List<TranslationUnit>> DuplicateSearchAsync(FieldDefinitions fd, int tmId, long lastHash, int lastTuId, int count, bool forward, bool targetSegments)
		{
			string hash = targetSegments ? "target_hash" : "source_hash";
			// Unit ids start at 1: a position with unit id 0 is the start of the paging.
			string after = forward
				? "(@last_id = 0 OR " + hash + " > @last_hash OR (" + hash + " = @last_hash AND id > @last_id)) ORDER BY " + hash + ", id"
				: "(@last_id = 0 OR " + hash + " < @last_hash OR (" + hash + " = @last_hash AND id < @last_id)) ORDER BY " + hash + " DESC, id DESC";
			return await QueryUnitsAsync(tmId, UnitParts.Full, "SELECT {0} FROM translation_units_%% WHERE " + hash + " IN (SELECT " + hash
				+ " FROM translation_units_%% GROUP BY " + hash + " HAVING COUNT(*) > 1) AND " + after + " LIMIT @count",
				("@last_hash", lastHash), ("@last_id", lastTuId), ("@count", count));
		}

		/// <summary>
		/// For each searched segment (by the key of its features), the units that share enough features of the index
		/// with it, best first, at most maxHits that meet the filter. A unit's score is the Dice coefficient of the two
		/// feature sets, 2 * shared / (searched + unit's), in percent; for a concordance search the share of the
		/// searched features the unit has. Segments without features get no entry.
		/// </summary>
		public async Task<Dictionary<int, List<TranslationUnit>>> FuzzySearchAsync(int tmId, Dictionary<int, List<int>> features, int minScore, int maxHits,
			FilterExpression hardFilter, bool isConcordance, FuzzyIndexes index)
		{
			Dictionary<int, List<TranslationUnit>> results = new Dictionary<int, List<TranslationUnit>>();
			using (new ConnectionScope(this))
			{
				foreach (KeyValuePair<int, List<int>> segment in features)
				{
					List<int> searched = segment.Value.Distinct().ToList();
					if (searched.Count == 0)
						continue;
					Dictionary<int, int> shared = new Dictionary<int, int>();
					Dictionary<int, int> lengths = new Dictionary<int, int>();
					foreach (List<int> chunk in Chunks(searched))
					{
						using (SQLiteCommand cmd = CreateCommand(string.Empty))
						{
							Add(cmd, "@type", (int)index);
							cmd.CommandText = ForTm("SELECT translation_unit_id, COUNT(*), MAX(length) FROM fuzzy_data_%% WHERE type = @type AND feature IN ("
								+ AddList(cmd, "f", chunk) + ") GROUP BY translation_unit_id", tmId);
							using (DbDataReader r = await cmd.ExecuteReaderAsync())
							{
								while (await r.ReadAsync())
								{
									int tuId = GetInt32(r, 0);
									shared[tuId] = (shared.TryGetValue(tuId, out int n) ? n : 0) + GetInt32(r, 1);
									lengths[tuId] = GetInt32(r, 2);
								}
							}
						}
					}
					List<int> ranked = shared
						.Select(s => (id: s.Key, score: isConcordance ? 100.0 * s.Value / searched.Count : 200.0 * s.Value / (searched.Count + lengths[s.Key])))
						.Where(s => s.score >= minScore)
						.OrderByDescending(s => s.score).ThenBy(s => s.id)
						.Select(s => s.id)
						.ToList();
					List<TranslationUnit> hits = await FirstMatchesAsync(tmId, ranked, hardFilter == null ? UnitParts.Row : UnitParts.Attributes, hardFilter, maxHits);
					if (hits.Count > 0)
						results.Add(segment.Key, hits);
				}
			}
			return results;
		}

		/// <summary>
		/// The units that have fragments with the hashes (kept by the alignment), the most recently changed first, at
		/// most maxHits that meet the filter; hashesPerTu gets which of the hashes each unit has. The fragments are
		/// kept as hashes only, so the minimum fragment length and significant word count are those the searched
		/// hashes were made with.
		/// </summary>
		public async Task<List<TranslationUnit>> SubsegmentSearchAsync(FieldDefinitions fd, int tmId, List<long> fragmentHashes, byte minFragmentLength,
			byte minSigWords, int maxHits, Dictionary<int, HashSet<long>> hashesPerTu, FilterExpression hardFilter, bool needAttribs)
		{
			hashesPerTu.Clear();
			using (new ConnectionScope(this))
			{
				foreach (List<long> chunk in Chunks(fragmentHashes.Distinct()))
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						cmd.CommandText = ForTm("SELECT translation_unit_id, fragment_hash FROM fragments_%% WHERE fragment_hash IN (" + AddList(cmd, "h", chunk) + ")", tmId);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
						{
							while (await r.ReadAsync())
							{
								int tuId = GetInt32(r, 0);
								HashSet<long> found;
								if (!hashesPerTu.TryGetValue(tuId, out found))
									hashesPerTu.Add(tuId, found = new HashSet<long>());
								found.Add(GetInt64(r, 1));
							}
						}
					}
				}
				List<TranslationUnit> units = await ReadUnitsAsync(tmId, hashesPerTu.Keys, UnitParts.Row);
				List<int> ids = units.OrderByDescending(u => u.ChangeDate).ThenByDescending(u => u.Id).Select(u => u.Id).ToList();
				UnitParts parts = UnitParts.Contexts | UnitParts.IdContexts | (needAttribs || hardFilter != null ? UnitParts.Attributes : UnitParts.Row);
				return await FirstMatchesAsync(tmId, ids, parts, hardFilter, maxHits);
			}
		}
	}
}
