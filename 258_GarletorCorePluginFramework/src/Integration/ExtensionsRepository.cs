using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.PluginFramework.Integration
{
    /// <summary>
    /// Remembers every object the extensions factory built: the extension it was built from, the
    /// kind of extension attribute and the extension's default instance, so that code holding a
    /// built object (or the default instance behind it) can find where it came from.
    /// </summary>
    public sealed class ExtensionsRepository
    {
        private readonly List<ExtensionStoreItem> _items = new List<ExtensionStoreItem>();

        private ExtensionsRepository()
        {
        }

        public static ExtensionsRepository Instance { get; } = new ExtensionsRepository();

        internal void Add(IExtension extension, object defaultInstance, object instance)
        {
            lock (_items)
            {
                _items.Add(new ExtensionStoreItem(extension, defaultInstance, instance));
            }
        }

        /// <summary>
        /// The first item whose built object or default instance is the given object; null when the
        /// factory built nothing from it.
        /// </summary>
        public ExtensionStoreItem FirstOrDefault(object builtObject)
        {
            if (builtObject == null)
            {
                return null;
            }

            lock (_items)
            {
                return _items.FirstOrDefault(i => ReferenceEquals(i.Instance, builtObject) || ReferenceEquals(i.DefaultInstance, builtObject));
            }
        }

        /// <summary>
        /// The first item that matches; null when none does.
        /// </summary>
        public ExtensionStoreItem FirstOrDefault(Func<ExtensionStoreItem, bool> predicate)
        {
            lock (_items)
            {
                return _items.FirstOrDefault(predicate);
            }
        }

        /// <summary>
        /// The item built last that the predicate takes; null when there is none.
        /// </summary>
        public ExtensionStoreItem LastOrDefault(Func<ExtensionStoreItem, bool> predicate)
        {
            lock (_items)
            {
                return _items.LastOrDefault(predicate);
            }
        }
    }
}
