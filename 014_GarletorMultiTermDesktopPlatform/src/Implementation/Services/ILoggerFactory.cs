/*
 * Returns a logger for a given name.
 */
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
	public interface ILoggerFactory
	{
		ILog GetLogger(string name);
	}
}
