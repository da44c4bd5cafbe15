/*
 * A plain settable description of one termbase that providers fill in and hand out. It holds the
 * termbase's address, name, identifier and description, plus flags such as local, read-only,
 * default and search-enabled.
 */
using Garletor.MultiTerm.Client.TerminologyProvider;
using System;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class TermbaseInfo : ITermbaseInfo
    {
        public Uri Uri { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }

        #region ITerminologyStoreTermbaseInfo Members

        public string Description { get; set; }

        public bool Expired { get; set; }

        public string Id { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsLocal { get; set; }

        public bool IsDefault { get; set; }

        public bool SearchEnabled { get; set; }

        #endregion
    }
}
