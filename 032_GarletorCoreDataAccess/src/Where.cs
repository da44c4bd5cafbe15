using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// Builds the constraints that DBContext queries, updates and deletes take.
	/// </summary>
	public static class Where
	{
		/// <summary>
		/// How a binary constraint joins its two sides.
		/// </summary>
		public enum BinaryOperator
		{
			opAnd,
			opOr
		}

		/// <summary>
		/// Matches the rows that equal the example: its Id when set, and each property marked
		/// [EntityMember] that holds a value. Members left null are not compared.
		/// </summary>
		public static UnaryConstraint<T> EQ<T>(T entity) where T : Entity, new()
		{
			return new UnaryConstraint<T> { Entity = entity };
		}
	}
}
