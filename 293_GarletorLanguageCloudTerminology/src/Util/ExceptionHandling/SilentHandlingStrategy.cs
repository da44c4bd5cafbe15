/*
 * Handles an error message by logging it at error level instead of showing it. A null logger makes
 * handling do nothing.
 */
using Microsoft.Extensions.Logging;

namespace Garletor.LanguageCloud.TerminologyProvider.Util.ExceptionHandling
{
	public class SilentHandlingStrategy : IHandlingStrategy
	{
		private readonly ILogger<SilentHandlingStrategy> _logger;

		public SilentHandlingStrategy(ILogger<SilentHandlingStrategy> logger)
		{
			_logger = logger;
		}

		public void Handle(string message)
		{
			_logger?.LogError(message);
		}
	}
}
