using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.TranslationMemory;
using Npgsql;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The PostgreSQL connection of the storage, and the command shortcuts its other files use.
	/// </summary>
	internal partial class PgsqlStorage
	{
		internal NpgsqlCommand CreateCommand(string cmdText)
		{
			return CreateCommand(cmdText, false);
		}

		// Use this (instead of CreateCommand(string)) if the command uses %% as a TM ID
		internal NpgsqlCommand CreateCommand(string cmdText, int tmId)
		{
			return CreateCommand(cmdText, tmId, false);
		}

		/// <summary>
		/// Runs the prepared add_attribute_value command once for each value of the attributes: the
		/// parameter of the value's type gets the value, the others stay null; a multiple value gives
		/// one run a value.
		/// </summary>
		private async Task AddAttributeValues(List<AttributeValue> attributes, NpgsqlCommand cmd)
		{
			foreach (AttributeValue a in attributes)
			{
				cmd.Parameters["par_attribute_id"].Value = a.DeclarationId;
				foreach (object value in Values(a))
				{
					cmd.Parameters["par_date_value"].Value = DBNull.Value;
					cmd.Parameters["par_string_value"].Value = DBNull.Value;
					cmd.Parameters["par_numeric_value"].Value = DBNull.Value;
					cmd.Parameters["par_picklist_value_id"].Value = DBNull.Value;
					switch (a.Type)
					{
						case FieldValueType.DateTime:
							cmd.Parameters["par_date_value"].Value = Normalize(Convert.ToDateTime(value));
							break;
						case FieldValueType.SingleString:
						case FieldValueType.MultipleString:
							cmd.Parameters["par_string_value"].Value = Convert.ToString(value);
							break;
						case FieldValueType.Integer:
							cmd.Parameters["par_numeric_value"].Value = Convert.ToInt32(value);
							break;
						case FieldValueType.SinglePicklist:
						case FieldValueType.MultiplePicklist:
							cmd.Parameters["par_picklist_value_id"].Value = Convert.ToInt32(value);
							break;
					}
					await cmd.ExecuteNonQueryAsync();
				}
			}
		}

		private static IEnumerable<object> Values(AttributeValue a)
		{
			if (a.Type == FieldValueType.MultipleString)
				foreach (string s in (string[])a.Value)
					yield return s;
			else if (a.Type == FieldValueType.MultiplePicklist)
				foreach (int i in (int[])a.Value)
					yield return i;
			else
				yield return a.Value;
		}
	}
}
