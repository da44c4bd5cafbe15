using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// Maps result rows to entities and entities to column values. A column maps to the public
	/// read/write property of the same name (case is ignored); the primary key column named by
	/// the entity's [Entity] attribute maps to Id. Columns without a property are skipped.
	/// </summary>
	public static class EntityMapper
	{
		private const string IdProperty = "Id";

		/// <summary>
		/// Converts every row of the table; a null table gives an empty list. Each entity is
		/// recorded in the tracker.
		/// </summary>
		public static List<T> ConvertToList<T>(DataTable table, EntityTracker tracker)
			where T : Entity, new()
		{
			var result = new List<T>();
			if (table == null)
			{
				return result;
			}

			foreach (DataRow row in table.Rows)
			{
				result.Add(ConvertTo<T>(row, tracker));
			}
			return result;
		}

		/// <summary>
		/// Converts one row; a null row gives null. The entity is recorded in the tracker.
		/// </summary>
		public static T ConvertTo<T>(DataRow row, EntityTracker tracker)
			where T : Entity, new()
		{
			if (row == null)
			{
				return null;
			}

			var entity = new T();
			var attribute = GetEntityAttribute(typeof(T));
			var primaryKey = attribute != null && !string.IsNullOrEmpty(attribute.PrimaryKey) ? attribute.PrimaryKey : IdProperty;
			var columns = GetColumns(typeof(T)).ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase);

			foreach (DataColumn column in row.Table.Columns)
			{
				var value = row[column];
				PropertyInfo property;
				if (string.Equals(column.ColumnName, primaryKey, StringComparison.OrdinalIgnoreCase))
				{
					entity.Id = value is DBNull ? null : new Identity(value);
				}
				else if (columns.TryGetValue(column.ColumnName, out property))
				{
					property.SetValue(entity, ConvertValue(value, property.PropertyType), null);
				}
			}

			if (tracker != null)
			{
				tracker.Track(entity);
			}
			return entity;
		}

		/// <summary>
		/// Gets the table of an entity type from its [Entity] attribute.
		/// </summary>
		internal static TableInfo GetTableInfo(Type entityType)
		{
			var attribute = GetEntityAttribute(entityType);
			if (attribute == null || string.IsNullOrEmpty(attribute.Table) || string.IsNullOrEmpty(attribute.PrimaryKey))
			{
				throw new DataAccessException(string.Format(CultureInfo.InvariantCulture,
					"The entity type {0} names no table and primary key in an [Entity] attribute.", entityType.FullName));
			}
			return new TableInfo { Schema = attribute.Schema, Name = attribute.Table, PrimaryKey = attribute.PrimaryKey };
		}

		/// <summary>
		/// Gets the properties that map to columns: public, readable and writable, not indexed, not Id.
		/// </summary>
		internal static PropertyInfo[] GetColumns(Type entityType)
		{
			return entityType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.Name != IdProperty)
				.ToArray();
		}

		/// <summary>
		/// Gets the entity's column values by column name, in property order.
		/// </summary>
		internal static Dictionary<string, object> GetColumnValues(Entity entity)
		{
			return GetColumns(entity.GetType()).ToDictionary(p => p.Name, p => p.GetValue(entity, null));
		}

		private static EntityAttribute GetEntityAttribute(Type entityType)
		{
			return (EntityAttribute)Attribute.GetCustomAttribute(entityType, typeof(EntityAttribute), true);
		}

		private static object ConvertValue(object value, Type propertyType)
		{
			var type = Nullable.GetUnderlyingType(propertyType) ?? propertyType;
			if (value == null || value is DBNull)
			{
				return propertyType.IsValueType && Nullable.GetUnderlyingType(propertyType) == null
					? Activator.CreateInstance(propertyType)
					: null;
			}
			if (type.IsInstanceOfType(value))
			{
				return value;
			}
			if (type.IsEnum)
			{
				return value is string name ? Enum.Parse(type, name) : Enum.ToObject(type, value);
			}
			if (type == typeof(Guid))
			{
				return value is byte[] bytes ? new Guid(bytes) : new Guid(value.ToString());
			}
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
