// Stand-in for Spring.Context.IApplicationContext (Spring.NET): an object factory built from configuration.
using Spring.Objects.Factory;

namespace Spring.Context
{
	public interface IApplicationContext : IObjectFactory
	{
	}
}
