using System;

namespace Garletor.Core.Api.DataAccess
{
	/// <summary>
	/// Names the table of an entity class: its schema, its name and its primary key column.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
	public sealed class EntityAttribute : Attribute
	{
		/// <summary>
		/// Gets or sets the database schema; the connection's default schema when empty.
		/// </summary>
		public string Schema { get; set; }

		/// <summary>
		/// Gets or sets the table name.
		/// </summary>
		public string Table { get; set; }

		/// <summary>
		/// Gets or sets the primary key column, which the entity's Id maps to.
		/// </summary>
		public string PrimaryKey { get; set; }
	}
}
