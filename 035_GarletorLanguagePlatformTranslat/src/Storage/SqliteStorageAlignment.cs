using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.TranslationMemoryImpl.FGA;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Fine-grained alignment in a memory's file: the aligner definition, the units' alignment data with the date of
	/// the model that made it, and the hashes of their aligned fragments. A memory with alignment off (neither
	/// automatic nor manual) counts no units for it.
	/// </summary>
	internal partial class SqliteStorage
	{
		private async Task<bool> HasFgaSupport(int tmId)
		{
			TranslationMemory tm = await GetTmAsync(tmId);
			return tm != null && (tm.FGASupport == FGASupport.Automatic || tm.FGASupport == FGASupport.Manual);
		}

		private async Task<int> CountAsync(int tmId, string where, params (string name, object value)[] parameters)
		{
			if (!await HasFgaSupport(tmId))
				return 0;
			using (new ConnectionScope(this))
				return Convert.ToInt32(await ScalarAsync("SELECT COUNT(*) FROM translation_units_%% WHERE " + where, tmId, parameters));
		}

		public Task<int> GetPairCountAsync(int tmId)
		{
			return CountAsync(tmId, "1 = 1");
		}

		/// <summary>
		/// The units added after the model was built.
		/// </summary>
		public Task<int> GetPostdatedTranslationUnitCountAsync(int tmId, DateTime modelDate)
		{
			return CountAsync(tmId, "insert_date > @model_date", ("@model_date", Normalize(modelDate)));
		}

		/// <summary>
		/// The units aligned with a model older than the one given.
		/// </summary>
		public Task<int> GetAlignedPredatedTranslationUnitCountAsync(int tmId, DateTime modelDate)
		{
			return CountAsync(tmId, "alignment_data IS NOT NULL AND align_model_date < @model_date", ("@model_date", Normalize(modelDate)));
		}

		/// <summary>
		/// The units without alignment data, and, when a model date is given, those aligned with an older model.
		/// </summary>
		public Task<int> GetUnalignedCountAsync(int tmId, DateTime? modelDate)
		{
			return CountAsync(tmId, "(alignment_data IS NULL OR (@model_date IS NOT NULL AND align_model_date < @model_date))",
				("@model_date", modelDate.HasValue ? Normalize(modelDate.Value) : null));
		}

		public async Task<AlignerDefinition> GetAlignerDefinitionAsync(int tmId)
		{
			using (new ConnectionScope(this))
			{
				object data = await ScalarAsync("SELECT aligner_definition FROM translation_memories WHERE id = @id AND fga_support IN (@automatic, @manual)", 0,
					("@id", tmId), ("@automatic", (int)FGASupport.Automatic), ("@manual", (int)FGASupport.Manual));
				return data == null ? null : AlignerDefinition.FromSerialization((byte[])data);
			}
		}

		public async Task SetAlignerDefinitionAsync(int tmId, AlignerDefinition definition)
		{
			using (new ConnectionScope(this))
				await ExecuteAsync("UPDATE translation_memories SET aligner_definition = @definition WHERE id = @id", 0,
					("@id", tmId), ("@definition", definition?.ToSerialization()));
		}

		public async Task SetIsAlignmentEnabledAsync(int tmId, bool enabled)
		{
			using (new ConnectionScope(this))
				await ExecuteAsync("UPDATE translation_memories SET fga_support = @fga_support WHERE id = @id", 0,
					("@id", tmId), ("@fga_support", (int)(enabled ? FGASupport.Automatic : FGASupport.Off)));
		}

		/// <summary>
		/// A model is built from the units as they are stored: there is nothing to prepare.
		/// </summary>
		public Task PrepareForModelBuildAsync(int tmId)
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Removes the alignment data and fragments of all units of a memory with alignment on.
		/// </summary>
		public async Task ClearAlignmentDataAsync(int tmId)
		{
			if (!await HasFgaSupport(tmId))
				return;
			using (new ConnectionScope(this))
			{
				await ExecuteAsync("UPDATE translation_units_%% SET alignment_data = NULL, align_model_date = NULL", tmId);
				await ExecuteAsync("DELETE FROM fragments_%%", tmId);
			}
		}

		/// <summary>
		/// Writes each unit's alignment data, model and insert date, and puts its fragment hashes in place of the old
		/// ones; tells for each whether its unit was there.
		/// </summary>
		public async Task<bool[]> UpdateTuAlignmentDataAsync(List<TuAlignmentDataInternal> tuAlignmentDatas, int tmId)
		{
			bool[] updated = new bool[tuAlignmentDatas.Count];
			using (new ConnectionScope(this))
			{
				for (int i = 0; i < tuAlignmentDatas.Count; i++)
				{
					TuAlignmentDataInternal data = tuAlignmentDatas[i];
					updated[i] = await ExecuteAsync("UPDATE translation_units_%% SET alignment_data = @data, align_model_date = @align_model_date, "
						+ "insert_date = @insert_date WHERE id = @id", tmId,
						("@id", data.tuId.Id), ("@data", data.alignmentData),
						("@align_model_date", data.alignModelDate.HasValue ? Normalize(data.alignModelDate.Value) : null),
						("@insert_date", Normalize(data.insertDate))) > 0;
					if (!updated[i])
						continue;
					await ExecuteAsync("DELETE FROM fragments_%% WHERE translation_unit_id = @id", tmId, ("@id", data.tuId.Id));
					foreach (long hash in data.hashes.Distinct())
						await ExecuteAsync("INSERT INTO fragments_%% (translation_unit_id, fragment_hash) VALUES (@id, @hash)", tmId,
							("@id", data.tuId.Id), ("@hash", hash));
				}
			}
			return updated;
		}

		/// <summary>
		/// The next units after the start: all, only those without alignment data, or those without it or aligned
		/// before they were last inserted.
		/// </summary>
		public Task<List<TranslationUnit>> GetAlignableTusAsync(int tmId, int startAfter, int count, bool unalignedOnly, bool unalignedOrPostdated)
		{
			if (unalignedOnly && unalignedOrPostdated)
				throw new ArgumentException("GetAlignableTus - unalignedOnly && unalignedOrPostdated");
			string condition = unalignedOnly ? " AND alignment_data IS NULL"
				: unalignedOrPostdated ? " AND (alignment_data IS NULL OR align_model_date IS NULL OR align_model_date < insert_date)"
				: string.Empty;
			return QueryUnitsAsync(tmId, UnitParts.Row, "SELECT {0} FROM translation_units_%% WHERE id > @start_after" + condition + " ORDER BY id LIMIT @count",
				("@start_after", startAfter), ("@count", count));
		}

		public Task<List<TranslationUnit>> GetAlignableTusAsync(int tmId, HashSet<int> tuIds)
		{
			return ReadUnitsAsync(tmId, tuIds.OrderBy(id => id), UnitParts.Row);
		}

		/// <summary>
		/// The model dates of the units that are aligned.
		/// </summary>
		public async Task<List<(int tuid, DateTime modeldate)>> GetAlignmentTimestampsAsync(int tmId, HashSet<int> tuIds)
		{
			List<(int tuid, DateTime modeldate)> result = new List<(int tuid, DateTime modeldate)>();
			using (new ConnectionScope(this))
			{
				foreach (List<int> chunk in Chunks(tuIds))
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						cmd.CommandText = ForTm("SELECT id, align_model_date FROM translation_units_%% WHERE align_model_date IS NOT NULL AND id IN ("
							+ AddList(cmd, "tu", chunk) + ") ORDER BY id", tmId);
						result.AddRange(await GetAlignmentTimestamps(cmd));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The model dates of the next units after the start that are aligned with a model older than the one given.
		/// </summary>
		public async Task<List<(int tuid, DateTime modeldate)>> GetAlignmentTimestampsAsync(int tmId, int startAfter, int count, DateTime modelDate)
		{
			using (new ConnectionScope(this))
			using (SQLiteCommand cmd = CreateCommand("SELECT id, align_model_date FROM translation_units_%% WHERE id > @start_after "
				+ "AND align_model_date IS NOT NULL AND align_model_date < @model_date ORDER BY id LIMIT @count", tmId))
			{
				Add(cmd, "@start_after", startAfter);
				Add(cmd, "@count", count);
				Add(cmd, "@model_date", Normalize(modelDate));
				return await GetAlignmentTimestamps(cmd);
			}
		}
	}
}
