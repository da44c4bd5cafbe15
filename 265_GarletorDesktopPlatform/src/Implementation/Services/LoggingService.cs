using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// The global logging service: hands out the named logs of <see cref="LoggerFactory"/>.
	/// </summary>
	internal class LoggingService : AbstractService, ILoggingService
	{
		public ILog GetLogger(string name)
		{
			return LoggerFactory.GetLogger(name);
		}
	}
}
