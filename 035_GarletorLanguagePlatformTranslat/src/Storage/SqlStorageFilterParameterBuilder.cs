using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;
using Newtonsoft.Json;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Describes a filter expression for the storage's procedures: the system fields and, by value
	/// type, the fields it reads, and the expression itself as JSON data. It writes no SQL: values
	/// stay data. The procedures of this schema take the description but do not narrow their
	/// result by it; the resource managers apply the filter to the units they read.
	/// </summary>
	internal class SqlStorageFilterParameterBuilder
	{
		public enum DbType
		{
			sqlServer,
			postgreSql,
			oracle
		}

		private readonly DbType _dbType;
		private readonly List<string> _systemFields = new List<string>();
		private readonly Dictionary<FieldValueType, List<string>> _fields = new Dictionary<FieldValueType, List<string>>();

		public SqlStorageFilterParameterBuilder(DbType dbType)
		{
			_dbType = dbType;
		}

		public string FilterExpression { get; private set; }

		public string HavingExpression { get; private set; }

		public void ProcessFilterExpression(FilterExpression filter)
		{
			Visit(filter);
			FilterExpression = JsonConvert.SerializeObject(filter, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
			HavingExpression = string.Empty;
		}

		private void Visit(FilterExpression e)
		{
			ComposedExpression composed = e as ComposedExpression;
			if (composed != null)
			{
				Visit(composed.LeftOperand);
				if (composed.RightOperand != null)
					Visit(composed.RightOperand);
				return;
			}
			AtomicExpression atom = e as AtomicExpression;
			if (atom?.Value == null)
				return;
			if (Field.IsSystemFieldName(atom.Value.Name))
			{
				if (!_systemFields.Contains(atom.Value.Name))
					_systemFields.Add(atom.Value.Name);
				return;
			}
			List<string> names;
			if (!_fields.TryGetValue(atom.Value.ValueType, out names))
				_fields[atom.Value.ValueType] = names = new List<string>();
			if (!names.Contains(atom.Value.Name))
				names.Add(atom.Value.Name);
		}

		public IEnumerable<string> GetSystemFields()
		{
			return _systemFields;
		}

		public IEnumerable<string> GetFieldValueTypeAttributes(FieldValueType type)
		{
			List<string> names;
			return _fields.TryGetValue(type, out names) ? names : Enumerable.Empty<string>();
		}
	}
}
