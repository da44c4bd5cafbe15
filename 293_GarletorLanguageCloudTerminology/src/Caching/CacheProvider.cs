/*
 * Keeps one process-wide pair of caches, one for termbases and one for term matches, behind
 * ICacheProvider, and adds a decorator that sends reset reasons to telemetry and wraps the
 * term-match cache. A reset replaces cache objects instead of clearing them, so code that captured
 * an old cache reference keeps the old cache. The decorator must wrap the term-match cache again
 * after every reset because the wrapped provider then holds a new instance.
 */
using System;
using System.Runtime.Caching;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.LanguageCloud.TerminologyProvider.Caching
{
    internal class CacheProvider : ICacheProvider
    {
        /// <summary>
        /// The single instance is built eagerly when the type is first used, and the private
        /// constructor stops any other instance from being made.
        /// </summary>
        private static readonly CacheProvider __instance = new CacheProvider();
        public ITermbaseCache TermbaseCache { get; private set; }
        public ITermMatchCache TermMatchCache { get; private set; }

        private CacheProvider()
        {
            // Both cache properties are filled here, so neither is null once construction
            // finishes.
            ResetAllCaches();
        }

        public static ICacheProvider Instance => __instance;

        public void ResetAllCaches(string reason = null)
        {
            TermbaseCache = new TermbaseCache();
            TermMatchCache = new TermMatchCache();
        }

        /// <summary>
        /// Only the term-match cache is swapped; cached termbases survive this reset.
        /// </summary>
        public void ResetTermMatchCache(string reason = null)
        {
            TermMatchCache = new TermMatchCache();
        }
    }

    internal class CacheProviderWithTelemetry : ICacheProvider
    {
        private readonly ITelemetryService _telemetryService;
        private readonly ICacheProvider _actual;

        /// <summary>
        /// The termbase cache is read through on each access, so it follows resets of the wrapped
        /// provider; the term-match cache is a wrapper captured at construction and on reset.
        /// </summary>
        public ITermbaseCache TermbaseCache => _actual.TermbaseCache;
        public ITermMatchCache TermMatchCache { get; private set; }

        internal CacheProviderWithTelemetry(ICacheProvider actual, ITelemetryService telemetryService)
        {
            _actual = actual;
            _telemetryService = telemetryService;
            TermMatchCache = new TermMatchCacheWithTelemetry(_actual.TermMatchCache, _telemetryService);
        }

        public void ResetAllCaches(string reason = null)
        {
            // Telemetry is sent only when a reason is given; a null or empty reason resets without
            // tracking.
            if (!string.IsNullOrEmpty(reason))
            {
                Track(reason, "Reset All Caches");
            }

            _actual.ResetAllCaches();
            // The wrap must be redone after the reset, or this property would keep serving the
            // discarded term-match cache.
            TermMatchCache = new TermMatchCacheWithTelemetry(_actual.TermMatchCache, _telemetryService);
        }

        public void ResetTermMatchCache(string reason = null)
        {
            if (!string.IsNullOrEmpty(reason))
            {
                Track(reason, "Reset TermMatch Cache");
            }

            _actual.ResetTermMatchCache();
            TermMatchCache = new TermMatchCacheWithTelemetry(_actual.TermMatchCache, _telemetryService);
        }

        private void Track(string reason, string trackingKey)
        {
            var evt = new TrackingEvent("Cache Provider");
            evt.Properties.Add("Reason", reason);
            evt.Properties.Add("Action", trackingKey);
            _telemetryService.TrackEvent(evt);
        }
    }

    internal class TermbaseCache : ITermbaseCache
    {
        private readonly MemoryCache _cache;
        /// <summary>
        /// Entries expire at an absolute time one minute after Set, and setting the same key again
        /// starts a new minute.
        /// </summary>
        private const int MinutesToExtendLifetime = 1;
        private bool _disposed;

        internal TermbaseCache()
        {
            _cache = new MemoryCache("termbases");
        }

        public void Set(string key, TermbaseResponseV2 termbase)
        {
            _cache.Set(key, termbase, DateTime.Now.AddMinutes(MinutesToExtendLifetime));
        }

        public TermbaseResponseV2 Get(string key)
        {
            // Gives null when the key is missing or expired, or when the stored object is not a
            // TermbaseResponseV2.
            return _cache.Get(key) as TermbaseResponseV2;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes sure the MemoryCache is disposed once, even if Dispose is called
            // again or the finalizer runs later.
            if (_disposed)
                return;
            
            _cache.Dispose();
            _disposed = true;
        }

        ~TermbaseCache()
        {
            Dispose(false);
        }
    }
}
