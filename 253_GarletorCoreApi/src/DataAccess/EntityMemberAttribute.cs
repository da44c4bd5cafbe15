using System;

namespace Garletor.Core.Api.DataAccess
{
	/// <summary>
	/// Marks the properties that identify an entity by example: Where.EQ compares these columns
	/// with the example's values.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
	public sealed class EntityMemberAttribute : Attribute
	{
	}
}
