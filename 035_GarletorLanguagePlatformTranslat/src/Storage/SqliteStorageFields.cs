using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The fields of a memory in its file, their picklist values, and the field values of its units changed in bulk.
	/// </summary>
	internal partial class SqliteStorage
	{
		#region Fields and picklist values

		private async Task<List<AttributeDeclaration>> ReadAttributesAsync(int tmId, string where, params (string name, object value)[] parameters)
		{
			using (new ConnectionScope(this))
			using (SQLiteCommand fields = CreateCommand("SELECT id, guid, name, type FROM attributes_%%" + (where == null ? string.Empty : " WHERE " + where) + " ORDER BY id", tmId))
			using (SQLiteCommand picklist = CreateCommand("SELECT id, guid, value FROM picklist_values_%% WHERE attribute_id = @attribute_id ORDER BY id", tmId))
			{
				foreach ((string name, object value) in parameters ?? new (string, object)[0])
					Add(fields, name, value);
				Add(picklist, "@attribute_id", 0);
				return await GetAttributes(fields, picklist, tmId);
			}
		}

		public Task<List<AttributeDeclaration>> GetAttributesAsync(int tmId)
		{
			return ReadAttributesAsync(tmId, null, null);
		}

		/// <summary>
		/// Field names are compared ignoring case.
		/// </summary>
		public async Task<AttributeDeclaration> GetAttributeAsync(int tmId, string name)
		{
			return (await ReadAttributesAsync(tmId, "name = @name", ("@name", name))).FirstOrDefault();
		}

		public async Task<AttributeDeclaration> GetAttributeAsync(int tmId, int id)
		{
			return (await ReadAttributesAsync(tmId, "id = @id", ("@id", id))).FirstOrDefault();
		}

		public async Task<PickValue> GetPicklistValueAsync(int tmId, int key)
		{
			using (new ConnectionScope(this))
			using (SQLiteCommand cmd = CreateCommand("SELECT id, guid, value FROM picklist_values_%% WHERE id = @id", tmId))
			{
				Add(cmd, "@id", key);
				return await GetPicklistValue(cmd);
			}
		}

		private async Task InsertAttributeAsync(int tmId, AttributeDeclaration attribute)
		{
			await ExecuteAsync("INSERT INTO attributes_%% (guid, name, type) VALUES (@guid, @name, @type)", tmId,
				("@guid", attribute.Guid), ("@name", attribute.Name), ("@type", (int)attribute.Type));
			attribute.Id = (int)LastInsertRowId;
		}

		private async Task InsertPicklistValueAsync(int tmId, int attributeId, PickValue value)
		{
			await ExecuteAsync("INSERT INTO picklist_values_%% (guid, attribute_id, value) VALUES (@guid, @attribute_id, @value)", tmId,
				("@guid", value.Guid), ("@attribute_id", attributeId), ("@value", value.Value));
			value.Id = (int)LastInsertRowId;
		}

		/// <summary>
		/// Adds the field and its picklist values; false when the memory has a field of that name, or the picklist
		/// a value, already (the values before it stay added).
		/// </summary>
		public async Task<bool> AddAttributeAsync(AttributeDeclaration attribute)
		{
			using (new ConnectionScope(this))
			{
				try
				{
					await InsertAttributeAsync(attribute.TMId, attribute);
					if (attribute.IsPicklistField)
						foreach (PickValue value in attribute.Picklist)
							await InsertPicklistValueAsync(attribute.TMId, attribute.Id, value);
				}
				catch (SQLiteException e) when (IsUniqueConstraintException(e))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Adds the fields (not their picklist values); returns their ids in their order.
		/// </summary>
		public async Task<List<PersistentObjectToken>> AddAttributesAsync(int tmId, List<AttributeDeclaration> attributes)
		{
			List<PersistentObjectToken> result = new List<PersistentObjectToken>();
			using (new ConnectionScope(this))
			{
				foreach (AttributeDeclaration attribute in attributes)
				{
					await InsertAttributeAsync(tmId, attribute);
					result.Add(new PersistentObjectToken(attribute.Id, attribute.Guid));
				}
			}
			return result;
		}

		public async Task<int> AddPicklistValueAsync(int tmId, int attributeId, PickValue value)
		{
			using (new ConnectionScope(this))
				await InsertPicklistValueAsync(tmId, attributeId, value);
			return value.Id;
		}

		/// <summary>
		/// Adds the picklist values of the picklist fields; returns their ids in their order.
		/// </summary>
		public async Task<List<PersistentObjectToken>> AddPicklistValuesAsync(int tmId, List<AttributeDeclaration> attributes)
		{
			List<PersistentObjectToken> result = new List<PersistentObjectToken>();
			using (new ConnectionScope(this))
			{
				foreach (AttributeDeclaration attribute in attributes.Where(a => a.IsPicklistField))
				{
					foreach (PickValue value in attribute.Picklist)
					{
						await InsertPicklistValueAsync(tmId, attribute.Id, value);
						result.Add(new PersistentObjectToken(value.Id, value.Guid));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// False when there is no such field, or the memory has a field of the new name already.
		/// </summary>
		public async Task<bool> RenameAttributeAsync(int tmId, int attributeKey, string newName)
		{
			using (new ConnectionScope(this))
			{
				try
				{
					return await ExecuteAsync("UPDATE attributes_%% SET name = @name WHERE id = @id", tmId, ("@id", attributeKey), ("@name", newName)) > 0;
				}
				catch (SQLiteException e) when (IsUniqueConstraintException(e))
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Deletes the field with its picklist values and the units' values of it.
		/// </summary>
		public async Task<bool> DeleteAttributeAsync(int tmId, int key)
		{
			using (new ConnectionScope(this))
				return await ExecuteAsync("DELETE FROM attributes_%% WHERE id = @id", tmId, ("@id", key)) > 0;
		}

		public async Task<bool> RenamePicklistValueAsync(int tmId, int attributeId, string oldName, string newName)
		{
			using (new ConnectionScope(this))
			{
				try
				{
					return await ExecuteAsync("UPDATE picklist_values_%% SET value = @new_name WHERE attribute_id = @attribute_id AND value = @old_name", tmId,
						("@attribute_id", attributeId), ("@old_name", oldName), ("@new_name", newName)) > 0;
				}
				catch (SQLiteException e) when (IsUniqueConstraintException(e))
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Deletes the value from the picklist and from the units that have it.
		/// </summary>
		public async Task<bool> DeletePicklistValueAsync(int tmId, int attributeId, string value)
		{
			using (new ConnectionScope(this))
				return await ExecuteAsync("DELETE FROM picklist_values_%% WHERE attribute_id = @attribute_id AND value = @value", tmId,
					("@attribute_id", attributeId), ("@value", value)) > 0;
		}

		#endregion

		#region Field values of units

		/// <summary>
		/// The table that keeps the values of a field type, and the column a value of it is in.
		/// </summary>
		private static (string table, string column) ValueTable(FieldValueType type)
		{
			switch (type)
			{
				case FieldValueType.SingleString:
				case FieldValueType.MultipleString:
					return ("string_attributes_%%", "value");
				case FieldValueType.DateTime:
					return ("date_attributes_%%", "value");
				case FieldValueType.Integer:
					return ("numeric_attributes_%%", "value");
				case FieldValueType.SinglePicklist:
				case FieldValueType.MultiplePicklist:
					return ("picklist_attributes_%%", "picklist_value_id");
				default:
					throw new ArgumentException("Invalid field type " + type, nameof(type));
			}
		}

		/// <summary>
		/// The condition that selects a field's rows of a value table: picklist rows are the field's by their
		/// picklist value.
		/// </summary>
		private static string FieldCondition(FieldValueType type, string attributeParameter)
		{
			return type == FieldValueType.SinglePicklist || type == FieldValueType.MultiplePicklist
				? "picklist_value_id IN (SELECT id FROM picklist_values_%% WHERE attribute_id = " + attributeParameter + ")"
				: "attribute_id = " + attributeParameter;
		}

		private static bool IsMultiple(FieldValueType type)
		{
			return type == FieldValueType.MultipleString || type == FieldValueType.MultiplePicklist;
		}

		/// <summary>
		/// Adds a value of the field to the unit (a picklist value by its id).
		/// </summary>
		private async Task InsertValueAsync(int tmId, int tuId, int attributeId, FieldValueType type, object value)
		{
			if (type == FieldValueType.SinglePicklist || type == FieldValueType.MultiplePicklist)
				await ExecuteAsync("INSERT INTO picklist_attributes_%% (translation_unit_id, picklist_value_id) VALUES (@tu_id, @value)", tmId,
					("@tu_id", tuId), ("@value", value));
			else
				await ExecuteAsync("INSERT INTO " + ValueTable(type).table + " (translation_unit_id, attribute_id, value) VALUES (@tu_id, @attribute_id, @value)", tmId,
					("@tu_id", tuId), ("@attribute_id", attributeId), ("@value", value));
		}

		/// <summary>
		/// The units among the ids that have a value of the field (or, with no field, of any field).
		/// </summary>
		private async Task<HashSet<int>> UnitsWithValuesAsync(int tmId, IEnumerable<int> tuIds, int? attributeId, FieldValueType? type)
		{
			HashSet<int> result = new HashSet<int>();
			IEnumerable<FieldValueType> types = type.HasValue ? new[] { type.Value }
				: new[] { FieldValueType.SingleString, FieldValueType.DateTime, FieldValueType.Integer, FieldValueType.SinglePicklist };
			foreach (List<int> chunk in Chunks(tuIds))
			{
				foreach (FieldValueType t in types)
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						string ids = AddList(cmd, "tu", chunk);
						string condition = attributeId.HasValue ? " AND " + FieldCondition(t, "@attribute_id") : string.Empty;
						if (attributeId.HasValue)
							Add(cmd, "@attribute_id", attributeId.Value);
						cmd.CommandText = ForTm("SELECT DISTINCT translation_unit_id FROM " + ValueTable(t).table + " WHERE translation_unit_id IN (" + ids + ")" + condition, tmId);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
							while (await r.ReadAsync())
								result.Add(GetInt32(r, 0));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Deletes the units' values of the field (or, with no field, of all fields).
		/// </summary>
		private async Task DeleteValuesAsync(int tmId, IEnumerable<int> tuIds, int? attributeId, FieldValueType? type)
		{
			IEnumerable<FieldValueType> types = type.HasValue ? new[] { type.Value }
				: new[] { FieldValueType.SingleString, FieldValueType.DateTime, FieldValueType.Integer, FieldValueType.SinglePicklist };
			foreach (List<int> chunk in Chunks(tuIds))
			{
				foreach (FieldValueType t in types)
				{
					using (SQLiteCommand cmd = CreateCommand(string.Empty))
					{
						string ids = AddList(cmd, "tu", chunk);
						string condition = attributeId.HasValue ? " AND " + FieldCondition(t, "@attribute_id") : string.Empty;
						if (attributeId.HasValue)
							Add(cmd, "@attribute_id", attributeId.Value);
						cmd.CommandText = ForTm("DELETE FROM " + ValueTable(t).table + " WHERE translation_unit_id IN (" + ids + ")" + condition, tmId);
						await cmd.ExecuteNonQueryAsync();
					}
				}
			}
		}

		/// <summary>
		/// Deletes all field values of the units; returns those that had any.
		/// </summary>
		public async Task<HashSet<int>> DeleteAllAttributesValuesAsync(int tmId, HashSet<int> tuIds)
		{
			using (new ConnectionScope(this))
			{
				HashSet<int> changed = await UnitsWithValuesAsync(tmId, tuIds, null, null);
				await DeleteValuesAsync(tmId, tuIds, null, null);
				return changed;
			}
		}

		/// <summary>
		/// Deletes the units' values of the fields; returns the units that had any.
		/// </summary>
		public async Task<HashSet<int>> DeleteAttributesValuesAsync(int tmId, HashSet<int> tuIds, List<int> attributeIds)
		{
			HashSet<int> changed = new HashSet<int>();
			using (new ConnectionScope(this))
			{
				foreach (int attributeId in attributeIds)
				{
					AttributeDeclaration attribute = await GetAttributeAsync(tmId, attributeId);
					if (attribute == null)
						continue;
					changed.UnionWith(await UnitsWithValuesAsync(tmId, tuIds, attributeId, attribute.Type));
					await DeleteValuesAsync(tmId, tuIds, attributeId, attribute.Type);
				}
			}
			return changed;
		}

		/// <summary>
		/// Sets a single-valued field of the units: Replace sets it on every unit, Append and Prepend only on those
		/// without a value. A picklist value not in the field's picklist changes nothing. Returns the units changed.
		/// </summary>
		public async Task<HashSet<int>> UpdateAttributeValuesAsync(int tmId, HashSet<int> tuIds, FieldValueType type, int mode, int attribId,
			StorageAttributeValue attributeValue, FieldDefinitions fd)
		{
			object value;
			switch (type)
			{
				case FieldValueType.Integer:
					value = attributeValue.numberAttributeValue;
					break;
				case FieldValueType.DateTime:
					value = attributeValue.dateTimeAttributeValue.HasValue ? Normalize(attributeValue.dateTimeAttributeValue.Value) : null;
					break;
				case FieldValueType.SingleString:
					value = attributeValue.stringValue;
					break;
				case FieldValueType.SinglePicklist:
					int itemId = PgsqlStorage.GetPicklistValueId(fd, attribId, attributeValue.pickListValue);
					value = itemId == -1 ? null : itemId;
					break;
				default:
					throw new ArgumentException("Invalid field type " + type, nameof(type));
			}
			if (value == null)
				return new HashSet<int>();
			return await SetValuesAsync(tmId, tuIds, type, (Mode)mode, attribId, new[] { value });
		}

		/// <summary>
		/// Sets the values of a multiple-valued field of the units: Replace puts the values in place of the units'
		/// own, Append and Prepend add those a unit lacks. Picklist values not in the field's picklist are left out.
		/// Returns the units changed.
		/// </summary>
		public async Task<HashSet<int>> UpdateComplexAttributeValuesAsync(int tmId, HashSet<int> tuIds, FieldValueType type, int mode, int attribId,
			List<string> values, FieldDefinitions fd)
		{
			IEnumerable<object> typed;
			switch (type)
			{
				case FieldValueType.MultipleString:
					typed = new HashSet<string>(values);
					break;
				case FieldValueType.MultiplePicklist:
					typed = PgsqlStorage.GetMultiplePicklistValueIds(fd, attribId, values).Cast<object>();
					break;
				default:
					throw new ArgumentException("Invalid field type " + type, nameof(type));
			}
			return await SetValuesAsync(tmId, tuIds, type, (Mode)mode, attribId, typed.ToArray());
		}

		private async Task<HashSet<int>> SetValuesAsync(int tmId, HashSet<int> tuIds, FieldValueType type, Mode mode, int attribId, object[] values)
		{
			HashSet<int> changed = new HashSet<int>();
			(string table, string column) = ValueTable(type);
			using (new ConnectionScope(this))
			{
				foreach (int tuId in tuIds)
				{
					List<object> current = new List<object>();
					using (SQLiteCommand cmd = CreateCommand("SELECT " + column + " FROM " + table + " WHERE translation_unit_id = @tu_id AND "
						+ FieldCondition(type, "@attribute_id"), tmId))
					{
						Add(cmd, "@tu_id", tuId);
						Add(cmd, "@attribute_id", attribId);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
							while (await r.ReadAsync())
								current.Add(type == FieldValueType.DateTime ? DateTime.SpecifyKind(r.GetDateTime(0), DateTimeKind.Utc) : r.GetValue(0));
					}
					List<object> wanted;
					if (mode == Mode.Replace)
						wanted = values.ToList();
					else if (IsMultiple(type))
						wanted = current.Concat(values.Where(v => !current.Any(c => SameValue(c, v)))).ToList();
					else
						wanted = current.Count > 0 ? current : values.ToList();
					if (wanted.Count == current.Count && wanted.All(w => current.Any(c => SameValue(c, w))))
						continue;
					await DeleteValuesAsync(tmId, new[] { tuId }, attribId, type);
					foreach (object value in wanted)
						await InsertValueAsync(tmId, tuId, attribId, type, value);
					changed.Add(tuId);
				}
			}
			return changed;
		}

		private static bool SameValue(object a, object b)
		{
			if (a is DateTime || b is DateTime)
				return Convert.ToDateTime(a) == Convert.ToDateTime(b);
			if (a is string || b is string)
				return string.Equals(Convert.ToString(a), Convert.ToString(b), StringComparison.Ordinal);
			return Convert.ToInt64(a) == Convert.ToInt64(b);
		}

		/// <summary>
		/// Moves the units' values of one field to another of the same type: a single value replaces the unit's value
		/// of the other field, multiple values are added to it. Returns the units changed.
		/// </summary>
		public async Task<HashSet<int>> RenameAttributesAsync(int tmId, HashSet<int> tuIds, int fromAttributeId, int toAttributeId, int type)
		{
			FieldValueType valueType = (FieldValueType)type;
			using (new ConnectionScope(this))
			{
				HashSet<int> changed = await UnitsWithValuesAsync(tmId, tuIds, fromAttributeId, valueType);
				string table = ValueTable(valueType).table;
				foreach (int tuId in changed)
				{
					if (!IsMultiple(valueType))
						await DeleteValuesAsync(tmId, new[] { tuId }, toAttributeId, valueType);
					await ExecuteAsync("INSERT INTO " + table + " (translation_unit_id, attribute_id, value) SELECT f.translation_unit_id, @to_id, f.value FROM "
						+ table + " f WHERE f.translation_unit_id = @tu_id AND f.attribute_id = @from_id AND NOT EXISTS (SELECT 1 FROM " + table
						+ " t WHERE t.translation_unit_id = f.translation_unit_id AND t.attribute_id = @to_id AND t.value = f.value)", tmId,
						("@tu_id", tuId), ("@from_id", fromAttributeId), ("@to_id", toAttributeId));
					await DeleteValuesAsync(tmId, new[] { tuId }, fromAttributeId, valueType);
				}
				return changed;
			}
		}

		/// <summary>
		/// Moves the units' values of one picklist field to another, through the map of value ids (values it does not
		/// map are dropped); a single picklist value replaces the unit's value of the other field. Returns the units
		/// changed.
		/// </summary>
		public async Task<HashSet<int>> RenameAttributesComplexAsync(int tmId, HashSet<int> tuIds, int fromAttributeId, int toAttributeId, Dictionary<int, int> valueIdMap)
		{
			using (new ConnectionScope(this))
			{
				AttributeDeclaration to = await GetAttributeAsync(tmId, toAttributeId);
				FieldValueType type = to?.Type ?? FieldValueType.SinglePicklist;
				HashSet<int> changed = await UnitsWithValuesAsync(tmId, tuIds, fromAttributeId, type);
				foreach (int tuId in changed)
				{
					List<int> mapped = new List<int>();
					using (SQLiteCommand cmd = CreateCommand("SELECT picklist_value_id FROM picklist_attributes_%% WHERE translation_unit_id = @tu_id AND "
						+ FieldCondition(type, "@attribute_id"), tmId))
					{
						Add(cmd, "@tu_id", tuId);
						Add(cmd, "@attribute_id", fromAttributeId);
						using (DbDataReader r = await cmd.ExecuteReaderAsync())
						{
							while (await r.ReadAsync())
							{
								int target;
								if (valueIdMap.TryGetValue(GetInt32(r, 0), out target) && !mapped.Contains(target))
									mapped.Add(target);
							}
						}
					}
					await DeleteValuesAsync(tmId, new[] { tuId }, fromAttributeId, type);
					if (mapped.Count == 0)
						continue;
					if (!IsMultiple(type))
						await DeleteValuesAsync(tmId, new[] { tuId }, toAttributeId, type);
					foreach (int valueId in IsMultiple(type) ? mapped : mapped.Take(1).ToList())
						await ExecuteAsync("INSERT INTO picklist_attributes_%% (translation_unit_id, picklist_value_id) SELECT @tu_id, @value "
							+ "WHERE NOT EXISTS (SELECT 1 FROM picklist_attributes_%% WHERE translation_unit_id = @tu_id AND picklist_value_id = @value)", tmId,
							("@tu_id", tuId), ("@value", valueId));
				}
				return changed;
			}
		}

		#endregion
	}
}
