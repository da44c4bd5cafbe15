using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.LanguageCloud.Common.PollingMechanism
{
	/// <summary>
	/// Asks a long-running cloud operation for its state until the caller's condition says it is over.
	/// </summary>
	public static class PollingAgent
	{
		/// <summary>
		/// Sends the request, and again after each wait, until <paramref name="stopCondition"/> returns true for the
		/// response (its second argument is the number of the request, from 1); returns that response. The request's
		/// failures are thrown to the caller; with <see cref="PollingSettings.Timeout"/> a <see cref="TimeoutException"/>
		/// is thrown once the threshold has passed.
		/// </summary>
		public static async Task<object> PollResponseAsync<T>(Func<Task<T>> request, Func<object, object, bool> stopCondition, PollingSettings settings)
		{
			var interval = settings.ShortDuration;
			var elapsed = Stopwatch.StartNew();
			for (var attempt = 1; ; attempt++)
			{
				T response = await request().ConfigureAwait(false);
				if (stopCondition(response, attempt))
				{
					return response;
				}

				if (settings.Timeout && elapsed.ElapsedMilliseconds + interval > settings.Threshold)
				{
					throw new TimeoutException($"No final response after {elapsed.ElapsedMilliseconds} ms.");
				}

				settings.Logger?.LogDebug("Polling again in {interval} ms (request {attempt}).", interval, attempt);
				await Task.Delay(interval).ConfigureAwait(false);
				if (settings.IncreasePollingInterval)
				{
					interval = Math.Min(interval * Math.Max(settings.Rate, 1), Math.Max(settings.Threshold, settings.ShortDuration));
				}
			}
		}
	}
}
