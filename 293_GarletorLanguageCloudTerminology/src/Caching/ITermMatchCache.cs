/*
 * Contract for caching term lookup results. Match lists are stored and fetched under a
 * TermMatchCacheParameters value that describes the lookup.
 */
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using System.Collections.Generic;

namespace Garletor.LanguageCloud.TerminologyProvider.Caching;

public interface ITermMatchCache
{
	List<TermMatch> GetFromCache(TermMatchCacheParameters termCacheParams);

	void SetInCache(TermMatchCacheParameters termCacheParams, List<TermMatch> matches);
}
