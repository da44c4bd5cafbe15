using System;

namespace Garletor.Core.Api.DataAccess
{
	/// <summary>
	/// Base of the classes that map to one table row. The table is named by <see cref="EntityAttribute"/>;
	/// every public read/write property is a column of the same name, and <see cref="Id"/> holds the
	/// primary key. An entity whose Id is null has not been stored yet.
	/// </summary>
	[Serializable]
	public abstract class Entity
	{
		/// <summary>
		/// Gets or sets the primary key of the row; null until the entity is saved or loaded.
		/// </summary>
		public Identity Id { get; set; }
	}
}
