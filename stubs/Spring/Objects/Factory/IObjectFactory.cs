// Stand-in for Spring.Objects.Factory.IObjectFactory (Spring.NET): hands out the objects it defines by name.
using System;

namespace Spring.Objects.Factory
{
	public interface IObjectFactory
	{
		/// <summary>
		/// The object defined under the name, which must be of the required type (any type when null).
		/// </summary>
		object GetObject(string name, Type requiredType);
	}
}
