/*
 * Gives access to the termbase cache and the term match cache. Callers can clear every cache or
 * only term matches, passing an optional reason string.
 */
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Integration;
using System;


namespace Garletor.LanguageCloud.TerminologyProvider.Caching;

public interface ICacheProvider
{
	void ResetAllCaches(String reason = null);

	void ResetTermMatchCache(String reason = null);

	ITermbaseCache TermbaseCache { get; }

	ITermMatchCache TermMatchCache { get; }
}
