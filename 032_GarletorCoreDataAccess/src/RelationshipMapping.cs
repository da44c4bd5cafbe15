using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// The key columns that join a source table to a target table, and for many-to-many
	/// relationships the two key columns of the link table.
	/// </summary>
	public class RelationshipMapping
	{
		public RelationshipType RelationshipType { get; set; }

		/// <summary>
		/// Key column of the source table.
		/// </summary>
		public string SourceTableKeyColumn { get; set; }

		/// <summary>
		/// Key column of the target table.
		/// </summary>
		public string TargetTableKeyColumn { get; set; }

		/// <summary>
		/// Column of the link table that holds the source key.
		/// </summary>
		public string LinkSourceKey { get; set; }

		/// <summary>
		/// Column of the link table that holds the target key.
		/// </summary>
		public string LinkTargetKey { get; set; }
	}
}
