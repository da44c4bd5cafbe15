using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// Leaf of a constraint tree: the rows that equal the example entity (see Where.EQ).
	/// </summary>
	public class UnaryConstraint<T> : WhereConstraint<T> where T : Entity, new()
	{
		/// <summary>
		/// Gets or sets the example whose Id and [EntityMember] values the rows must equal.
		/// </summary>
		public T Entity
		{
			get;
			set;
		}
	}
}
