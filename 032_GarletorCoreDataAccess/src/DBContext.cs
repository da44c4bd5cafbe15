using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.Core.Api.DataAccess;
using Garletor.Core.DataAccess.Provider;
using Garletor.Core.DataAccess.SQLServer;

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// An open connection to the database named by a connection string of the application's
	/// configuration, with the entity operations that run on it. A connection string without a
	/// provider name (or with System.Data.SqlClient) talks to SQL Server; any other provider name
	/// is looked up in the configured ADO.NET provider factories. Dispose closes the connection.
	/// </summary>
	public class DBContext : IDisposable
	{
		private const string SqlClientProvider = "System.Data.SqlClient";
		private const string ParameterPrefix = "@";

		private readonly DbProviderFactory _factory;
		private IDbConnection _connection;

		private DBContext(IDbConnection connection, DbProviderFactory factory, EntityTracker tracker)
		{
			_connection = connection;
			_factory = factory;
			Tracker = tracker;
		}

		/// <summary>
		/// Opens a context on the named connection string, with a tracker of its own.
		/// </summary>
		public static DBContext Create(string connectionStringName)
		{
			return Create(connectionStringName, new EntityTracker());
		}

		/// <summary>
		/// Opens a context on the named connection string that records loaded and saved entities
		/// in the given tracker, so that contexts sharing it save only changed columns.
		/// </summary>
		public static DBContext Create(string connectionStringName, EntityTracker tracker)
		{
			var settings = ConfigurationManager.ConnectionStrings[connectionStringName];
			if (settings == null)
			{
				throw new DataAccessException(string.Format(CultureInfo.InvariantCulture,
					"No connection string named '{0}' is configured.", connectionStringName));
			}

			DbProviderFactory factory = null;
			IDbConnection connection;
			if (string.IsNullOrEmpty(settings.ProviderName) || settings.ProviderName == SqlClientProvider)
			{
				connection = new SqlConnection(settings.ConnectionString);
			}
			else
			{
				factory = DbProviderFactories.GetFactory(settings.ProviderName);
				connection = factory.CreateConnection();
				connection.ConnectionString = settings.ConnectionString;
			}

			try
			{
				connection.Open();
			}
			catch (DbException e)
			{
				connection.Dispose();
				throw new DataAccessException(e);
			}
			return new DBContext(connection, factory, tracker ?? new EntityTracker());
		}

		/// <summary>
		/// Gets the open connection.
		/// </summary>
		public IDbConnection Connection
		{
			get { return _connection; }
		}

		/// <summary>
		/// Gets the transaction that commands join; none is open.
		/// </summary>
		public IDbTransaction Transaction
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the tracker that records the entities this context loads and saves.
		/// </summary>
		public EntityTracker Tracker { get; private set; }

		/// <summary>
		/// Gets the name by which SQL text refers to the named parameter.
		/// </summary>
		public string CmdParam(string paramName)
		{
			return ParameterPrefix + paramName;
		}

		/// <summary>
		/// Gets the provider factory of a connection that is not SQL Server's.
		/// </summary>
		internal DbProviderFactory Factory
		{
			get { return _factory; }
		}

		private bool IsSqlServer
		{
			get { return _factory == null; }
		}

		/// <summary>
		/// Creates a command of this context's provider on its connection.
		/// </summary>
		internal DBCommand CreateCommand(CommandType commandType, string commandText)
		{
			if (IsSqlServer)
			{
				return new SqlServerCommand(this, commandType, commandText);
			}
			return new ProviderCommand(this, commandType, commandText);
		}

		#region Query

		public List<T> Query<T>() where T : Entity, new()
		{
			return Query<T>(null, null, null, null);
		}

		public List<T> Query<T>(string[] relationships) where T : Entity, new()
		{
			return Query<T>(null, relationships, null, null);
		}

		public List<T> Query<T>(WhereConstraint<T> constraint) where T : Entity, new()
		{
			return Query(constraint, null, null, null);
		}

		public List<T> Query<T>(WhereConstraint<T> constraint, string[] relationships) where T : Entity, new()
		{
			return Query(constraint, relationships, null, null);
		}

		public List<T> Query<T>(WhereConstraint<T> constraint, string[] relationships, int? limit) where T : Entity, new()
		{
			return Query(constraint, relationships, null, limit);
		}

		/// <summary>
		/// Gets the entities whose rows match the constraint (all rows when it is null), sorted by
		/// the given SQL ORDER BY text and cut to at most limit rows when these are given.
		/// </summary>
		public List<T> Query<T>(WhereConstraint<T> constraint, string[] relationships, string orderBy, int? limit) where T : Entity, new()
		{
			var table = EntityMapper.GetTableInfo(typeof(T));
			return Select<T>(table, relationships, p => ConstraintClause(constraint, table, p), orderBy, limit);
		}

		public T QueryFirstOrDefault<T>(WhereConstraint<T> constraint) where T : Entity, new()
		{
			return QueryFirstOrDefault(constraint, null);
		}

		/// <summary>
		/// Gets the first entity whose row matches the constraint, or null when none does.
		/// </summary>
		public T QueryFirstOrDefault<T>(WhereConstraint<T> constraint, string[] relationships) where T : Entity, new()
		{
			return Query(constraint, relationships, null, 1).FirstOrDefault();
		}

		public T Load<T>(Identity id) where T : Entity, new()
		{
			return Load<T>(id, null);
		}

		/// <summary>
		/// Gets the entity with the given primary key, or null when there is none.
		/// </summary>
		public T Load<T>(Identity id, string[] relationships) where T : Entity, new()
		{
			var table = EntityMapper.GetTableInfo(typeof(T));
			return Select<T>(table, relationships, p => KeyClause(table, id, p), null, 1).FirstOrDefault();
		}

		private List<T> Select<T>(TableInfo table, string[] relationships, Func<QueryParams, string> where, string orderBy, int? limit)
			where T : Entity, new()
		{
			CheckRelationships(typeof(T), relationships);

			var parameters = new QueryParams(this);
			var sql = new StringBuilder("SELECT ");
			if (limit.HasValue && IsSqlServer)
			{
				sql.Append("TOP (").Append(parameters.CmdParam(limit.Value)).Append(") ");
			}
			sql.Append("* FROM ").Append(TableName(table)).Append(where(parameters));
			if (!string.IsNullOrEmpty(orderBy))
			{
				sql.Append(" ORDER BY ").Append(orderBy);
			}
			if (limit.HasValue && !IsSqlServer)
			{
				sql.Append(" LIMIT ").Append(parameters.CmdParam(limit.Value));
			}

			using (var command = CreateCommand(CommandType.Text, sql.ToString()))
			{
				parameters.AddParametersToCommand(command);
				return command.ExecList<T>();
			}
		}

		/// <summary>
		/// No relationships are mapped for any entity, so a named one can't be loaded.
		/// </summary>
		private static void CheckRelationships(Type entityType, string[] relationships)
		{
			if (relationships != null && relationships.Length > 0)
			{
				throw new DataAccessException(string.Format(CultureInfo.InvariantCulture,
					"No relationship named '{0}' is mapped for the entity type {1}.", relationships[0], entityType.FullName));
			}
		}

		#endregion

		#region Save, update and delete

		public void Save(Entity entity)
		{
			Save(entity, false);
		}

		/// <summary>
		/// Stores the entity. One without an Id is inserted and gets the key the database makes.
		/// One with an Id updates its row: with all columns when updateAllColumns is set or the
		/// tracker doesn't know the entity, else with the columns changed since it was loaded or
		/// saved; when no row has that key, it is inserted with it.
		/// </summary>
		public void Save(Entity entity, bool updateAllColumns)
		{
			var table = EntityMapper.GetTableInfo(entity.GetType());
			var values = EntityMapper.GetColumnValues(entity);

			if (entity.Id == null)
			{
				entity.Id = Insert(table, values, null);
			}
			else
			{
				var changed = updateAllColumns ? null : Tracker.GetChangedColumns(entity);
				var columns = changed == null ? values : values.Where(v => changed.Contains(v.Key)).ToDictionary(v => v.Key, v => v.Value);
				var stored = columns.Count > 0 ? UpdateRow(table, columns, entity.Id) : changed != null;
				if (!stored)
				{
					Insert(table, values, entity.Id);
				}
			}
			Tracker.Track(entity);
		}

		/// <summary>
		/// Writes all columns of the entity into every row that matches the constraint.
		/// </summary>
		public void Update<T>(T entity, WhereConstraint<T> constraint) where T : Entity, new()
		{
			var table = EntityMapper.GetTableInfo(typeof(T));
			var parameters = new QueryParams(this);
			var sql = new StringBuilder("UPDATE ").Append(TableName(table)).Append(" SET ")
				.Append(SetList(EntityMapper.GetColumnValues(entity), parameters))
				.Append(ConstraintClause(constraint, table, parameters));
			ExecNonQuery(sql.ToString(), parameters);
		}

		/// <summary>
		/// Deletes the entity's row.
		/// </summary>
		public void Delete(Entity entity)
		{
			if (entity.Id == null)
			{
				throw new DataAccessException(string.Format(CultureInfo.InvariantCulture,
					"The {0} to delete has no Id.", entity.GetType().FullName));
			}
			Delete(entity.GetType(), entity.Id);
			Tracker.Forget(entity);
		}

		/// <summary>
		/// Deletes the row of the given entity type with the given key.
		/// </summary>
		public void Delete(Type entityType, Identity entityId)
		{
			var table = EntityMapper.GetTableInfo(entityType);
			var parameters = new QueryParams(this);
			ExecNonQuery("DELETE FROM " + TableName(table) + KeyClause(table, entityId, parameters), parameters);
		}

		/// <summary>
		/// Deletes every row that matches the constraint.
		/// </summary>
		public void Delete<T>(WhereConstraint<T> constraint) where T : Entity, new()
		{
			if (constraint == null)
			{
				throw new ArgumentNullException("constraint");
			}
			var table = EntityMapper.GetTableInfo(typeof(T));
			var parameters = new QueryParams(this);
			ExecNonQuery("DELETE FROM " + TableName(table) + ConstraintClause(constraint, table, parameters), parameters);
		}

		private Identity Insert(TableInfo table, IDictionary<string, object> values, Identity key)
		{
			var parameters = new QueryParams(this);
			var columns = new List<string>();
			var names = new List<string>();
			if (key != null)
			{
				columns.Add(Quote(table.PrimaryKey));
				names.Add(parameters.CmdParam(key.Value));
			}
			foreach (var value in values)
			{
				columns.Add(Quote(value.Key));
				names.Add(parameters.CmdParam(ParamValue(value.Value)));
			}

			var sql = new StringBuilder("INSERT INTO ").Append(TableName(table));
			if (columns.Count > 0)
			{
				sql.Append(" (").Append(string.Join(", ", columns)).Append(")");
			}
			if (IsSqlServer)
			{
				sql.Append(" OUTPUT INSERTED.").Append(Quote(table.PrimaryKey));
			}
			sql.Append(columns.Count > 0 ? " VALUES (" + string.Join(", ", names) + ")" : " DEFAULT VALUES");
			if (!IsSqlServer)
			{
				sql.Append(" RETURNING ").Append(Quote(table.PrimaryKey));
			}
			return new Identity(ExecScalar(sql.ToString(), parameters));
		}

		/// <summary>
		/// Updates the columns of the row with the key; false when there is no such row.
		/// </summary>
		private bool UpdateRow(TableInfo table, IDictionary<string, object> columns, Identity key)
		{
			var parameters = new QueryParams(this);
			var sql = new StringBuilder("UPDATE ").Append(TableName(table)).Append(" SET ").Append(SetList(columns, parameters));
			if (IsSqlServer)
			{
				sql.Append(" OUTPUT INSERTED.").Append(Quote(table.PrimaryKey));
			}
			sql.Append(KeyClause(table, key, parameters));
			if (!IsSqlServer)
			{
				sql.Append(" RETURNING ").Append(Quote(table.PrimaryKey));
			}
			var result = ExecScalar(sql.ToString(), parameters);
			return result != null && !(result is DBNull);
		}

		private void ExecNonQuery(string sql, QueryParams parameters)
		{
			using (var command = CreateCommand(CommandType.Text, sql))
			{
				parameters.AddParametersToCommand(command);
				command.ExecNonQuery();
			}
		}

		private object ExecScalar(string sql, QueryParams parameters)
		{
			using (var command = CreateCommand(CommandType.Text, sql))
			{
				parameters.AddParametersToCommand(command);
				return command.ExecScalar();
			}
		}

		#endregion

		#region SQL text

		private static string Quote(string identifier)
		{
			return "\"" + identifier.Replace("\"", "\"\"") + "\"";
		}

		private static string TableName(TableInfo table)
		{
			return string.IsNullOrEmpty(table.Schema) ? Quote(table.Name) : Quote(table.Schema) + "." + Quote(table.Name);
		}

		private static string SetList(IDictionary<string, object> columns, QueryParams parameters)
		{
			return string.Join(", ", columns.Select(c => Quote(c.Key) + " = " + parameters.CmdParam(ParamValue(c.Value))));
		}

		private static string KeyClause(TableInfo table, Identity key, QueryParams parameters)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			return " WHERE " + Quote(table.PrimaryKey) + " = " + parameters.CmdParam(key.Value);
		}

		private static string ConstraintClause<T>(WhereConstraint<T> constraint, TableInfo table, QueryParams parameters)
			where T : Entity, new()
		{
			return constraint == null ? string.Empty : " WHERE " + ConstraintSql(constraint, table, parameters);
		}

		private static string ConstraintSql<T>(WhereConstraint<T> constraint, TableInfo table, QueryParams parameters)
			where T : Entity, new()
		{
			var binary = constraint as BinaryConstraint<T>;
			if (binary != null)
			{
				var op = binary.Op == Where.BinaryOperator.opAnd ? " AND " : " OR ";
				return "(" + ConstraintSql(binary.Lhs, table, parameters) + op + ConstraintSql(binary.Rhs, table, parameters) + ")";
			}

			var inList = constraint as InConstraint<T>;
			if (inList != null)
			{
				var entities = inList.EntityList ?? new T[0];
				if (entities.Length == 0)
				{
					return "1 = 0";
				}
				if (entities.Any(e => e.Id == null))
				{
					throw new DataAccessException("An entity of an IN constraint has no Id.");
				}
				return Quote(table.PrimaryKey) + " IN (" + string.Join(", ", entities.Select(e => parameters.CmdParam(e.Id.Value))) + ")";
			}

			var unary = constraint as UnaryConstraint<T>;
			if (unary != null)
			{
				var terms = new List<string>();
				if (unary.Entity.Id != null)
				{
					terms.Add(Quote(table.PrimaryKey) + " = " + parameters.CmdParam(unary.Entity.Id.Value));
				}
				foreach (var property in EntityMapper.GetColumns(typeof(T)))
				{
					var value = property.GetValue(unary.Entity, null);
					if (value != null && Attribute.IsDefined(property, typeof(EntityMemberAttribute), true))
					{
						terms.Add(Quote(property.Name) + " = " + parameters.CmdParam(ParamValue(value)));
					}
				}
				return terms.Count == 0 ? "1 = 1" : "(" + string.Join(" AND ", terms) + ")";
			}

			throw new NotSupportedException(constraint.GetType().FullName);
		}

		/// <summary>
		/// Null becomes DBNull and an enum its number, as the providers take them.
		/// </summary>
		private static object ParamValue(object value)
		{
			if (value == null)
			{
				return DBNull.Value;
			}
			var type = value.GetType();
			return type.IsEnum ? Convert.ChangeType(value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture) : value;
		}

		#endregion

		public void Dispose()
		{
			if (_connection != null)
			{
				_connection.Dispose();
				_connection = null;
			}
		}
	}
}
