using System;
using System.Xml;

using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Core.Settings;

namespace Garletor.MultiTerm.Core.Common.Utilities
{
    public class TermUtilities
    {
        /// <summary>
        /// Returns the InnerXml of the first term under the languageGrp whose language type equals
        /// index, or null when the entry, its content or a match is missing. Malformed XML or an
        /// invalid XPath is caught and also yields null.
        /// </summary>
        public static string TermForIndex(string index, IEntry entry)
        {
            try
            {
                if (entry == null || entry.Content == null || entry.Content.Content == null)
                    return null;
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.LoadXml(entry.Content.Content);

                // The index is spliced into the XPath unescaped, so a value containing a single
                // quote makes the expression invalid and lands in the catch below.
                XmlNode TermNode = XmlDoc.SelectSingleNode("//languageGrp[language/@type='" + index + "']/termGrp/term");
                if (TermNode != null)
                {
                    // Get the term for the current target index.
                    return TermNode.InnerXml;
                }
            }
            catch (SystemException)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Determines whether a termbase index is right-to-left (RTL)
        /// </summary>
        public static bool IndexIsRightToLeft(IIndex index)
        {
            // An unrecognised locale gives a null culture, which counts as left-to-right.
            string locale = index.Locale;
            //Gets the CultureInfo from the two-letter code
            System.Globalization.CultureInfo cultureInfo = CultureUtilities.GetCultureInfoFromIsoCode(locale);
            return (cultureInfo != null && cultureInfo.TextInfo.IsRightToLeft);
        }

        /// <summary>
        /// Locks a termbase entry
        /// </summary>
        /// <param name="entry">IEntry object to lock</param>
        /// <param name="message">[out] Message with result of operation</param>
        /// <returns>Result of operation (true=success)</returns>
        public static bool LockEntry(IEntry entry, out string message)
        {
            message = null;
            // Any existing read-only lock is released first so the lock below starts from a known
            // state; a failure here is expected when nothing is held.
            try
            {
                entry.LockEntry(MtLockingState.mtLockingStateReadonlyUnlock);
            }
            catch
            {
                // There is no unlocking to do, we'll try to lock it
            }

            try
            {
                entry.LockEntry(MtLockingState.mtLockingStateReadonlyLock);
            }
            catch (Exception ex)
            {
                // The check is an exact match on the message text, so any other wording falls
                // through to the generic no-lock message.
                if (ex.Message == "Too Many Concurrent Users")
                    message = ResourceLibrary.GetString("Entry_Lock_NoLicense");
                else
                    message = ResourceLibrary.GetString("Entry_No_Lock");
            }
            // Success means the lock call threw nothing; message stays null only on that path.
            return (message == null);
        }

        /// <summary>
        /// Unlocks a termbase entry
        /// </summary>
        /// <param name="entry">entry to unlock</param>
        /// <param name="termbase">Termbase the entry is from</param>
        public static void UnlockEntry(IEntry entry, TermbaseStatus termbase)
        {
            UnlockEntry(entry, termbase.Information);
        }

        /// <summary>
        /// Unlocks a termbase entry
        /// </summary>
        /// <param name="entry">entry to unlock</param>
        /// <param name="termbase">Termbase the entry is from</param>
        public static void UnlockEntry(IEntry entry, ITermbaseInfo termbase)
        {
            // The entry is locked before unlocking so the unlock always applies to a lock held by
            // this session. Both steps swallow every failure, so this method never reports an
            // error.
            try
            {
                entry.LockEntry(MtLockingState.mtLockingStateReadonlyLock);
            }
            catch
            {
            }

            try
            {
                entry.LockEntry(MtLockingState.mtLockingStateReadonlyUnlock);
            }
            catch
            {
                // Unable to unlock, might not exist (this is attempt to unlock an unadded entry
            }

        }

        /// <summary>
        /// Returns user name and if user on server is not logged on than an empty string
        /// </summary>
        /// <param name="termbase"></param>
        /// <returns></returns>
        public static string GetCurrentUser(TermbaseStatus termbase)
        {
            string user;
            // Local termbases take the name from connection settings; server termbases ask the
            // connection's ServerInfo, which can return an empty string when nobody is logged on.
            if (termbase.Information.Local)
            {
                user = ConnectionSettings.GetConnectionSettings().LocalUserName;
            }
            else
            {
                user = termbase.Information.Connector.ServerInfo.GetUser();
            }
            return user;
        }

        /// <summary>
        /// Checks if we can add entries to this termbase, based in access rights
        /// If all entry classes are forbidden, we disallow add even if add is allowed on termbase,
        /// as you would not be able to add an entry to a termbase
        /// </summary>
        /// <param name="termbase">Termbase to check rights on</param>
        /// <returns>true if allowed, false if not</returns>
        public static bool CanAddEntry(TermbaseStatus termbase)
        {
            // A read-only termbase wins over every permission check below.
            if (termbase.Information.Termbase.IsReadOnly)
            {
                return false;
            }

            IEntryClassesPermissions EntryClassesPermissions = termbase.Termbase.AccessPermissions.EntryClasses;
            // Local termbases, and servers with no entry-class permissions listed, are treated as
            // unrestricted. Otherwise at least one class must allow writing.
            if (termbase.Information.Local || EntryClassesPermissions.Count == 0)
            {
                return true;
            }

            foreach (IEntryClassPermissions EntryAllowed in EntryClassesPermissions)
            {
                if (EntryAllowed.Write)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if we can edit entries to this termbase, based on access rights
        /// If all entry classes are forbidden, we disallow edit even if edit is allowed on termbase,
        /// as you would not be able to edit an entry to a termbase
        /// </summary>
        /// <param name="termbase">Termbase to check rights on</param>
        /// <param name="entry">Entry to check</param>
        /// <returns>true if allowed, false if not</returns>
        public static bool HasEntryClassWriteAccess(TermbaseStatus termbase, IEntry entry)
        {
            // The checks run in order: local always allows, then a dead connection or a
            // non-editable termbase denies before the entry class is consulted.
            if (termbase.Information.Local)
            {
                return true;
            }
            if (!termbase.ConnectionAlive)
            {
                return false;
            }
            if (!termbase.IsEditable)
            {
                return false;
            }

            string entryClass = entry.Content.EntryClass;
            // An entry with no class is editable; a null class is not covered here and goes to the
            // indexer.
            if ("" == entryClass)
            {
                return true;
            }
            return termbase.Termbase.AccessPermissions.EntryClasses[entryClass].Write;
        }
    }
}
