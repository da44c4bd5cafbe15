namespace Garletor.Core.Api.DataAccess
{
	/// <summary>
	/// How the rows of two tables relate.
	/// </summary>
	public enum RelationshipType
	{
		/// <summary>The target table holds many rows for one source row.</summary>
		HasMany,

		/// <summary>The source row points to one row of the target table.</summary>
		BelongsTo,

		/// <summary>A link table joins many source rows to many target rows.</summary>
		ManyManyEntities,

		/// <summary>The target rows are a custom model keyed on the source row.</summary>
		HasCustomModel
	}
}
