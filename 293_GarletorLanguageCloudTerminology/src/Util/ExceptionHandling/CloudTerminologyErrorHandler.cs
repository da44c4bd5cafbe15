/*
 * Turns a termbase error into a readable message and passes it to the injected handling strategy.
 * A null error is ignored.
 */
using Garletor.LanguageCloud.TerminologyProvider.Model;

namespace Garletor.LanguageCloud.TerminologyProvider.Util.ExceptionHandling
{
	public class CloudTerminologyErrorHandler
	{
		private readonly IHandlingStrategy _handlingStrategy;

		public CloudTerminologyErrorHandler(IHandlingStrategy handlingStrategy)
		{
			_handlingStrategy = handlingStrategy;
		}

		public void HandleError(Error error)
		{
			if (error == null)
			{
				return;
			}

			var errorMessage = GetErrorMessage(error);
			_handlingStrategy.Handle(errorMessage);
		}

		private static string GetErrorMessage(Error error)
		{
			var message = error.Message;
			// A missing status code drops the status part. Status 404 with message "Not found"
			// gives "...Error: 'Not found'. Status code: '404'."
			var statusCode = error.StatusCode?.ToString() ?? string.Empty;

			return string.IsNullOrEmpty(statusCode) ? 
				$"Cannot retrieve termbase. Error: '{message}'." :
				$"Cannot retrieve termbase. Error: '{message}'. Status code: '{statusCode}'.";
		}
	}
}
