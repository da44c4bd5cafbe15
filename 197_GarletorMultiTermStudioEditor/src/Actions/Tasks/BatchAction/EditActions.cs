/*
 * Runs the wizard's edit script against one termbase entry. It parses the stored entry XML into an
 * entity and applies each action in the script to that entity in order. It writes the entry back
 * only when at least one action returns true.
 */
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.XmlProcessor;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction
{
    class EditActions
    {
        BatchEditWizardData _wizardData;
        
        public EditActions(BatchEditWizardData _wizardData)
        {
            this._wizardData = _wizardData;
        }

        /// <summary>
        /// Returns 1 when the entry was rewritten and 0 when no action returned true.
        /// </summary>
        internal int Execute(int entryID)
        {
            bool branchModified = false;
            var entryContent = _wizardData.TermBaseStatus.Termbase.Entries.Item(entryID).Content;
            EntryEntity currentEntry = EntryXmlProcessor.GetEntryEntity(entryContent.Content);

            // Every action runs even after one has returned true, so later actions see the earlier
            // actions' changes on the same entity.
            foreach (EditAction editAction in _wizardData.EditScript.Actions)
            {
                if (editAction.Apply(_wizardData, currentEntry))
                {
                    branchModified = true;
                }
            }

            if (!branchModified)
            {
                return 0;
            }

            // The entity is turned back into compressed XML before saving. Refresh then reloads
            // the cached content, because QuickUpdateContent writes without updating the cache.
            _wizardData.Termbase.QuickUpdateContent(entryID, EntryXmlProcessor.CompressEntryXml(EntryXmlProcessor.ToXml(currentEntry)));
            entryContent.Refresh();

            return 1;
        }
    }
}
