using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// This is a generic, typed DAL that provides simple calls to save, query and delete objects
	/// associated with the standard Entity and DBContext classes
	/// </summary>
	public class GenericEntityDal<T> where T : Entity, new()
	{
		/// <summary>
		/// Name of the connection string entry used by the parameterless constructor; it is handed
		/// to DBContext.Create unchanged.
		/// </summary>
		private const string DefaultConnectionString = "Garletor.System";

		private readonly string _connectionString;

		/// <summary>
		/// Constructor that uses the Garletor.System connection string from the app.config
		/// </summary>
		public GenericEntityDal()
			: this(DefaultConnectionString)
		{
		}

		/// <summary>
		/// Constructor that accepts a connection string that exists in the web.config/app.config
		/// </summary>
		public GenericEntityDal(string connectionString)
		{
			// Stored as given and only read when a context is created, so a bad name fails on the
			// first call rather than here.
			_connectionString = connectionString;
		}

		/// <summary>
		/// Helper Method to Create a Context
		/// </summary>
		public DBContext CreateContext()
		{
			// Every public method opens its own context and disposes it before returning, so no
			// two calls share a connection or a transaction.
			return DBContext.Create(_connectionString);
		}

		/// <summary>
		/// This method Saves Entities
		/// </summary>
		public T SaveEntity(T entity)
		{
			// The context is disposed once Save returns; the caller keeps the entity object that
			// was passed in.
			using (var ctx = CreateContext())
			{
				ctx.Save(entity);
			}

			// The same instance that was passed in is returned, not a reloaded copy.
			return entity;
		}

		/// <summary>
		/// This method Saves Entities with a flag for updating all columns
		/// </summary>
		public T SaveEntity(T entity, bool updateAllColumns)
		{
			// Same as SaveEntity(entity), but the flag is passed through to Save for the choice of
			// columns written.
			using (var ctx = CreateContext())
			{
				ctx.Save(entity, updateAllColumns);
			}

			return entity;
		}


		/// <summary>
		/// This method will query the database for an object by the WhereConstraint parameter
		/// </summary>
		public List<T> QueryEntities(WhereConstraint<T> constraint)
		{
			using (var ctx = CreateContext())
			{
				// The list is built before the context is disposed, so the result stays usable
				// after the using block ends.
				return ctx.Query(constraint);
			}
		}

        /// <summary>
        /// This method will query the database for an object 
        /// </summary>
        public List<T> QueryEntities()
        {
            using (var ctx = CreateContext())
            {
                return ctx.Query<T>();
            }
        }
        
        /// <summary>
        /// This method will query the database for an object by the relationships
        /// </summary>
        public List<T> QueryEntities(string[] relationships)
        {
            using (var ctx = CreateContext())
            {
                return ctx.Query<T>(relationships);
            }
        }
		
        /// <summary>
		/// This method will query the database for an object by the Where and the relationships
		/// </summary>
		public List<T> QueryEntities(WhereConstraint<T> constraint, string[] relationships)
		{
			using (var ctx = CreateContext())
			{
				return ctx.Query(constraint, relationships);
			}
		}

		/// <summary>
		/// This method will query the database for an object by the Where and the relationship
		/// It limits the number of rows in the result to a limit count
		/// </summary>
		public List<T> QueryEntities(WhereConstraint<T> constraint, string[] relationships, int? limit)
		{
			using (var ctx = CreateContext())
			{
				// A null limit is passed through to Query as it is.
				return ctx.Query(constraint, relationships, limit);
			}
		}

		/// <summary>
		/// This method will query the database for an object by the Where and the relationship
		/// It limits the number of rows in the result to a limit count, ordered as specified
		/// </summary>
		public List<T> QueryEntities(WhereConstraint<T> constraint, string[] relationships, string orderBy, int? limit)
		{
			using (var ctx = CreateContext())
			{
				// orderBy is passed through as a raw string; limit is applied by Query together
				// with this ordering.
				return ctx.Query(constraint, relationships, orderBy, limit);
			}
		}


		/// <summary>
		/// This method will query the database for a single object (or null) by the Where
		/// </summary>
        public T QueryFirstOrDefaultEntity(WhereConstraint<T> constraint)
        {
			using (var ctx = CreateContext())
			{
				// Returns null when no row matches the constraint.
				return ctx.QueryFirstOrDefault(constraint);
			}
        }


		/// <summary>
		/// This method will query the database for a single object (or null) by the Where and the relationships
		/// </summary>
        public T QueryFirstOrDefaultEntity(WhereConstraint<T> constraint, string[] relationships)
        {
			using (var ctx = CreateContext())
			{
				return ctx.QueryFirstOrDefault(constraint, relationships);
			}
        }

		/// <summary>
		/// This method updates an object by the Where
		/// </summary>
		public void UpdateEntity(T entity, WhereConstraint<T> constraint)
		{
			using (var ctx = CreateContext())
			{
				// Every row that matches the constraint is updated from this entity, so a broad
				// constraint updates many rows.
				ctx.Update(entity, constraint);
			}
		}

		/// <summary>
		/// This method deletes an object by the Entity
		/// </summary>
		public void DeleteEntity(T entity)
		{
			using (var ctx = CreateContext())
			{
				ctx.Delete(entity);
			}
		}

		/// <summary>
		/// This method deletes an object by the entity type and id
		/// </summary>
        public void DeleteEntity(Type entityType, Identity entityId)
        {
			using (var ctx = CreateContext())
			{
				// Deletes by the given type, not by T, so a type other than T can be passed here.
				ctx.Delete(entityType, entityId);
			}
        }

		/// <summary>
		/// This method deletes an object by the Where
		/// </summary>
        public void DeleteEntities(WhereConstraint<T> constraint)
        {
			using (var ctx = CreateContext())
			{
				// Deletes every row matching the constraint in one call.
				ctx.Delete(constraint);
			}
        }

		/// <summary>
		/// This method loads an Entity by id with the relationships defined
		/// </summary>
		/// <returns>A fully populated Entity if it exists, null otherwise</returns>
		public T LoadEntity(Identity id, string[] relationships)
		{
			using (var ctx = CreateContext())
			{
				// The relationships are loaded inside the same context, before it is disposed.
				return ctx.Load<T>(id, relationships);
			}
		}

		/// <summary>
		/// This method loads an Entity by id
		/// </summary>
		/// <returns>A fully populated Entity if it exists, null otherwise</returns>
		public T LoadEntity(Identity id)
		{
			using (var ctx = CreateContext())
			{
				return ctx.Load<T>(id);
			}
		}
	}
}
