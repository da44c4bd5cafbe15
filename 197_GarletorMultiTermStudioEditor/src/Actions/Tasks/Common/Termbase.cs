/*
 * Wraps a termbase's low-level proxy for batch tasks. The constructor reaches the proxy through
 * the connector and keeps the termbase API name, which each proxy call takes as its path. It also
 * caches the entry classes that have write permission. The other methods pass deletes, adds,
 * content updates and reorganization to the proxy, and check write access against the cached
 * classes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Client.TermAccess;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.Common
{
    public class Termbase
    {
        private TermbaseProxy _termbaseProxy;
        private string _termbasePath;
        private List<EntryClassPermissions> _writeAllowedEntries;

        public Termbase(TermbaseStatus termBaseStatus)
        {
            _writeAllowedEntries = new List<EntryClassPermissions>();
            TerminologyConnector terminologyConnector = GetTerminologyConnectorFromITermbase(termBaseStatus.Termbase);
            _termbaseProxy = terminologyConnector.Termbase;
            _termbasePath = termBaseStatus.Termbase._TermbaseAPIName;

            EntryClassesPermissions entryClasses = termBaseStatus.Termbase.AccessPermissions.EntryClasses;
            foreach (EntryClassPermissions eClass in entryClasses)
            {
                if (eClass.Write)
                {
                    _writeAllowedEntries.Add(eClass);
                }
            }
        }

        private TerminologyConnector GetTerminologyConnectorFromITermbase(ITermbase termbase)
        {
            // Reads the TerminologyConnector property by name through reflection on the
            // connector's runtime type, then casts the value.
            return (TerminologyConnector)termbase._TermbaseConnector.GetType().GetProperty("TerminologyConnector").GetValue(termbase._TermbaseConnector, null);
        }

        internal void TermbaseReorganize()
        {
            _termbaseProxy.ReorganizeEx(_termbasePath, false, false);
        }

        internal void DeleteEntry(int entryId)
        {
            _termbaseProxy.DeleteConcept(_termbasePath, entryId);
        }

        internal void AddEntry(string entryContent)
        {
            _termbaseProxy.AddConcept(_termbasePath, entryContent, true);
        }

        internal void QuickUpdateContent(int entryId, string updatedEntryContent)
        {
            // Skips the cache update, so a caller must refresh any cached entry content
            // afterwards, as EditActions.Execute does.
            _termbaseProxy.UpdateContentWithoutCacheUpdate(_termbasePath, updatedEntryContent, entryId);
        }

        /// <summary>
        /// Entry class ID 0 always passes; any other ID must belong to a class cached as writable.
        /// </summary>
        internal bool CheckWriteAccess(int entryClassId)
        {
            return (_writeAllowedEntries.Find(x => x._id == entryClassId) != null || entryClassId == 0);
        }

        /// <summary>
        /// An empty class name always passes; any other name must match a class cached as writable.
        /// </summary>
        internal bool CheckWriteAccess(string entryClassName)
        {
            return ((_writeAllowedEntries.Find(x => x.Name == entryClassName) != null) || ("" == entryClassName));
        }
    }
}
