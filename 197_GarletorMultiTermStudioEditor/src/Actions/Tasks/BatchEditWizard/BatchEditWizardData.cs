/*
 * Holds the state shared by the batch edit wizard's pages and jobs. That state is the termbase
 * status, a Termbase object built from it, the edit script, two progress flags and the list of
 * skipped references that the jobs read when they end.
 */
using System.Collections.Generic;

using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.Common;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    public class BatchEditWizardData : AbstractWizardData
    {
        private List<EntrySkip> referencesSkipped;

        public BatchEditWizardData(TermbaseStatus termBaseStatus)
        {
            // The list is created here so ReferencesSkipped is not null at start, since the jobs
            // read its Count without a check.
            referencesSkipped = new List<EntrySkip>();
            TermBaseStatus = termBaseStatus;
            Termbase = new Termbase(termBaseStatus);
            ReferencesSkipped = referencesSkipped;
        }

        /// <summary>The termbase the wizard works on.</summary>
        public TermbaseStatus TermBaseStatus { get; set; }

        public Termbase Termbase { get; set; }

        public EditScript EditScript { get; set; }

        public bool DidEdit { get; set; }

        public bool DidFilter { get; set; }

        public List<EntrySkip> ReferencesSkipped { get; set; }
    }
}
