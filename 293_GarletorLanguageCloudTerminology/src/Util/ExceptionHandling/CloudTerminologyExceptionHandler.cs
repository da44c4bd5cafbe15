/*
 * Reports connectivity failures found inside aggregate exceptions through the injected handling
 * strategy. Any other exception is ignored.
 */
using System;
using System.Linq;
using System.Net.Http;
using Garletor.Desktop.Platform;
using Garletor.LanguageCloud.TerminologyProvider.Properties;

namespace Garletor.LanguageCloud.TerminologyProvider.Util.ExceptionHandling
{
	public class CloudTerminologyExceptionHandler
	{
		private readonly IHandlingStrategy _handlingStrategy;

		public CloudTerminologyExceptionHandler(IHandlingStrategy handlingStrategy)
		{
			_handlingStrategy = handlingStrategy;
		}

		public void HandleException(Exception exception)
		{
			switch (exception)
			{
				case AggregateException aggregateException:
					HandleAggregateException(aggregateException);
					break;
			}
		}

		private void HandleAggregateException(AggregateException aggregateException)
		{
			// Flattening unwraps nested aggregates, so an offline or HTTP request failure at any
			// depth is found. However many match, one message is reported.
			var exceptions = aggregateException.Flatten().InnerExceptions.ToList();
			if (exceptions.Any(ex => ex is StudioOfflineException || ex is HttpRequestException))
			{
				// A null strategy makes this a no-op.
				_handlingStrategy?.Handle(string.Format(Resources.ProviderCannotBeReached, Resources.LCTerminologyProviderName));
			}
		}
	}
}
