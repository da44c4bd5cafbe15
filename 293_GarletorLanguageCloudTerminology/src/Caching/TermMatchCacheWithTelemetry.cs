/*
 * Wraps another term match cache and sends a telemetry event each time lookup results are stored,
 * then passes the store on. Reads go straight through. Each event puts the tenant id in its "User"
 * property and records the match count as a metric named for the search type.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.Platform.Interfaces.Telemetry;
using System.Collections.Generic;

namespace Garletor.LanguageCloud.TerminologyProvider.Caching;

internal class TermMatchCacheWithTelemetry : ITermMatchCache
{
	private readonly ITermMatchCache _actual;
	private readonly ITelemetryService _telemetryService;

	public TermMatchCacheWithTelemetry(ITermMatchCache actual, ITelemetryService telemetryService)
	{
		_actual = actual;
		_telemetryService = telemetryService;
	}

	public List<TermMatch> GetFromCache(TermMatchCacheParameters termCacheParams)
	{
		return _actual.GetFromCache(termCacheParams);
	}

	public void SetInCache(TermMatchCacheParameters termCacheParams, List<TermMatch> matches)
	{
		// Telemetry is sent before the results are stored. A null matches list throws here,
		// because its Count is read before anything is cached.
		TrackTermLookup(termCacheParams.TenantId, termCacheParams.SearchType, matches.Count);
		_actual.SetInCache(termCacheParams, matches);
	}

	private void TrackTermLookup(string userId, SearchType searchType, int matchesCount)
	{
		var trackingEvent = new TrackingEvent("Term Lookup");
		trackingEvent.Properties.Add("User", userId);
		trackingEvent.Metrics.Add(GetTrackingKey(searchType), matchesCount);

		_telemetryService.TrackEvent(trackingEvent);
	}

	private string GetTrackingKey(SearchType searchType)
	{
		// FUZZY and FUZZY_TRI have their own metric names. NORMAL, and any other value, goes to
		// the perfect-match metric.
		return searchType switch
		{
			SearchType.FUZZY => "Term Lookup Fuzzy",
			SearchType.FUZZY_TRI => "Term Lookup Trigrams",
			_ => "Term Lookup Perfect Match"
		};
	}
}
