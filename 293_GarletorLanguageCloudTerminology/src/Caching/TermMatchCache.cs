/*
 * Keeps term lookup results in three in-memory caches, one for each search type, keyed by the
 * string that the lookup parameters build. Each stored list expires one minute after it is set,
 * and Dispose releases all three caches.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Caching;

using Configs;
using Integration.Terminology;
using Model;
using System;
using System.Collections.Generic;
using System.Runtime.Caching;

internal class TermMatchCache : ITermMatchCache, IDisposable
{
	private const int MinutesToExtendLifetime = 1;
	private readonly Dictionary<SearchType, MemoryCache> _cache = new()
	{
		{ SearchType.NORMAL, new MemoryCache("normalTerms") },
		{ SearchType.FUZZY, new MemoryCache("fuzzyTerms") },
		{ SearchType.FUZZY_TRI, new MemoryCache("trigramTerms") }
	};

	internal TermMatchCache()
	{
	}

	public List<TermMatch> GetFromCache(TermMatchCacheParameters termCacheParams)
	{
		var key = termCacheParams.BuildKey();
		// Returns null when the key is absent or has expired, because the as-cast turns a missing
		// entry into null.
		return _cache[termCacheParams.SearchType].Get(key) as List<TermMatch>;
	}

	public void SetInCache(TermMatchCacheParameters termCacheParams, List<TermMatch> matches)
	{
		var key = termCacheParams.BuildKey();
		// The expiration is absolute: a list set at 10:00 is gone at 10:01 however often it is
		// read. Setting the same key again replaces the list and restarts its minute.
		_cache[termCacheParams.SearchType].Set(key, matches, DateTime.Now.AddMinutes(MinutesToExtendLifetime));
	}

	private bool _disposed;

    // Implement IDisposable.
    public void Dispose()
    {
	    Dispose(true);
	    GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
	    // This guard makes a second Dispose call, or the finalizer after Dispose, do nothing.
	    if (_disposed) return;
	    _cache[SearchType.FUZZY_TRI].Dispose();
	    _cache[SearchType.FUZZY].Dispose();
	    _cache[SearchType.NORMAL].Dispose();
	    _disposed = true;
    }

    ~TermMatchCache()
    {
	    Dispose(false);
    }
}
