using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// A portable interface containing basic informations for any termbase used by a termbase provider
    /// </summary>
    public interface ITermbaseInfo
    {
        /// <summary>
        /// Address of the provider that hosts the termbase.
        /// </summary>
        Uri Uri { get; }
        string Name { get; }
        bool Active { get; }
        string Description { get; }
        /// <summary>
        /// Expired, inactive or search-disabled termbases may still be listed by providers.
        /// </summary>
        bool Expired { get; }
        string Id { get; }
        bool IsReadOnly { get; }
        /// <summary>
        /// True when the termbase is not reached through a remote provider.
        /// </summary>
        bool IsLocal { get; }
        bool SearchEnabled { get; }
    }
}
