/*
 * Opens the locked-entries dialog for a termbase node; returns false only for a null node or data,
 * else true once the dialog closes.
 */
using Garletor.MultiTerm.Studio.Administrator.Dialogs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
    class BreakLockedEntries
    {
        public static bool Break(TermbaseNode node)
        {
            if (null == node || null == node.Data)
            {
                return false;
            }

            LockedEntriesDialog dlg = new LockedEntriesDialog(node.Data);
            dlg.ShowDialog();
            return true;
        }
    }
}
