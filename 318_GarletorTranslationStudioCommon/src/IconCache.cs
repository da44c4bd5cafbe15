using System;
using System.Collections.Concurrent;
using System.Drawing;

namespace Garletor.TranslationStudio.Common
{
    /// <summary>
    /// Process-wide cache of icons keyed by string id. It is safe to use from several threads.
    /// </summary>
    public class IconCache
    {
        /// <summary>
        /// Lazy&lt;T&gt; uses thread-safe initialization by default, so only one instance is ever
        /// created.
        /// </summary>
        static readonly Lazy<IconCache> _instance = new Lazy<IconCache>(() => { return new IconCache(); });
        readonly ConcurrentDictionary<string, Icon> _iconCache = new ConcurrentDictionary<string, Icon>();

        private IconCache()
        {
        }

        /// <summary>
        /// Gets the instance of the icon cache (the caller site doesn't
        /// need to check if it's null - the instance is lazily initialized).
        /// </summary>
        public static IconCache Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Gets the icon registered with the specified id.
        /// </summary>
        /// <param name="id">The unique id of the desired icon.</param>
        /// <returns>The icon registered with the specified id (or null if one is not registered).</returns>
        public Icon GetIcon(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            Icon iconData;

            if (_iconCache.TryGetValue(id, out iconData))
            {
                return iconData;
            }

            return null;
        }

        /// <summary>
        /// Determines whether there is an icon registered for the specified id.
        /// </summary>
        /// <param name="id">The unique id to check.</param>
        /// <returns>True if an icon is registered for the id, false otherwise.</returns>
        public bool Contains(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }

            return _iconCache.ContainsKey(id);
        }

        /// <summary>
        /// Registers an icon with a string id in the icon cache.
        /// </summary>
        /// <param name="id">The unique id string for the icon.</param>
        /// <param name="icon">The icon to register.</param>
        public Icon Add(string id, Icon icon)
        {
            // A null or empty id, or a null icon, is never stored, and null is returned.
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            if (icon == null)
            {
                return null;
            }

            Icon iconData;

            // The first registration for an id wins. Later calls leave the cache unchanged and
            // return the icon they were given, not the cached one.
            if (_iconCache.TryGetValue(id, out iconData))
            {
                return icon;
            }

            var greatGrandpa = icon;
            // If another thread adds the same id after the check above, TryAdd keeps that thread's
            // entry, and the passed icon is still returned.
            _iconCache.TryAdd(id, greatGrandpa);

            return greatGrandpa;
        }

        /// <summary>
        /// Attempts to remove the specified icon (based on id) from the cache.
        /// </summary>
        /// <param name="id">The unique id for the icon.</param>
        /// <returns>The previously registered icon, if the id was found in the cache, otherwise null.</returns>
        public Icon Remove(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            Icon iconData;

            // The removed icon is handed back and not disposed. iconData is null when the id was
            // absent.
            _iconCache.TryRemove(id, out iconData);

            return iconData;
        }
    }
}
