/*
 * Registers a Log4NetProvider with either a logger factory or a logging builder and returns the
 * same object for chaining. The using block disposes the provider right after registration, which
 * clears its logger cache.
 */
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Logger
{
	internal static class LoggerFactoryExtensions
	{
		public static ILoggerFactory AddLog4Net(this ILoggerFactory factory)
		{
			using (var provider = new Log4NetProvider())
			{
				factory.AddProvider(provider);
			}
			return factory;
		}

		public static ILoggingBuilder AddLog4Net(this ILoggingBuilder builder)
		{
			using (var provider = new Log4NetProvider())
			{
				builder.AddProvider(provider);
			}
			return builder;
		}
	}
}
