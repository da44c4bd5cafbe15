using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.TMO.Interop;
using System.Xml;

namespace Garletor.MultiTerm.Studio.Common.Settings
{
    /// <summary>
    /// Rights checks that reach the underlying terminology connector of a termbase.
    /// </summary>
    public class CheckPermissions
    {
        private static TerminologyConnector GetTerminologyConnectorFromITermbase(ITermbase termbase)
        {
            // The connector is read by reflection through a property named "TerminologyConnector";
            // if the runtime type lacks that property, this throws.
            return (TerminologyConnector)termbase._TermbaseConnector.GetType().GetProperty("TerminologyConnector").GetValue(termbase._TermbaseConnector, null);
        }

        public static bool CheckRightToDelete(TermbaseStatus termBaseStatus)
        {
            var termbase = GetTerminologyConnectorFromITermbase(termBaseStatus.Termbase);

            string termBaseAPIName = termBaseStatus.Termbase._TermbaseAPIName;

            return termbase.Termbase.CanDeleteEntry(termBaseAPIName);
        }

        public static bool CheckRightToPerformBatchOperations(TermbaseStatus termBaseStatus)
        {
            var termbase = GetTerminologyConnectorFromITermbase(termBaseStatus.Termbase);

            string termBaseAPIName = termBaseStatus.Termbase._TermbaseAPIName;

            return termbase.Termbase.CanBatchOperations(termBaseAPIName);
        }

        /// <summary>
        /// This function returns whether the current logged in user is allowed to edit the given termbase or not
        /// It checks two things
        /// 1) Write Index - to check if at least one index is set to allow writing
        /// 2) Entry Class - to check if the client has the permission to write at least one entry level entry class
        /// </summary>
        /// <param name="termbaseStatus"></param>
        /// <returns>True if allowed to edit the termbase, False otherwise</returns>
        public static bool CheckEditingAccess(TermbaseStatus termbaseStatus)
        {
            ITermbase itb = termbaseStatus.Termbase;

            Garletor.MultiTerm.TMO.Interop.ITermbaseAccessPermissions atp = (ITermbaseAccessPermissions)itb.AccessPermissions;
            IIndexesPermissions iciperm = atp.IndexesPermissions;
            XmlDocument xmlD = new XmlDocument();
            xmlD.XmlResolver = null;
            // External entities are not resolved because XmlResolver is null. If the XML lacks any
            // index name, no index is writable and editing is refused.
            xmlD.LoadXml(iciperm.WriteIndexes);
            if (xmlD.SelectSingleNode("//index/name") == null)
            {
                return false;
            }
            // Entry class rights are checked only for server termbases; local termbases pass on
            // index writability alone.
            if (!termbaseStatus.Information.Local)
            {
                // The same document is reloaded with the entry class XML, replacing the index XML.
                xmlD.LoadXml(atp.EntryClasses.XML);

                // At least one entry class must carry write set to "1".
                if (xmlD.SelectSingleNode("//entryClass/write[text()='1']") == null)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool CheckServerVersion(TermbaseStatus termbaseStatus)
        {
            if (!termbaseStatus.Information.Local)
            {
                var termbase = GetTerminologyConnectorFromITermbase(termbaseStatus.Termbase);
                // Server termbases pass only when the reported version is above 1; local termbases
                // always pass.
                return 1 < (int)(termbase.Server.GetServerVersion());
            }

            return true;
        }
    }
}
