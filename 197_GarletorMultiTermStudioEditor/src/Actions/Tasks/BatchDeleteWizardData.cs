/*
 * Holds the state a batch-delete wizard carries between its pages: the termbase status it was
 * started for, a Termbase wrapper built from that status, the filter picked for the delete, and a
 * flag for whether a delete was done.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.Common;
using Garletor.MultiTerm.TMO.Interop;
using Termbase = Garletor.MultiTerm.Studio.Editor.Actions.Tasks.Common.Termbase;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks
{
    public class BatchDeleteWizardData : AbstractWizardData
    {
        public BatchDeleteWizardData(TermbaseStatus termBaseStatus)
        {
            TermBaseStatus = termBaseStatus;
            // The wrapper is built once, here, from the given status; assigning TermBaseStatus
            // later leaves Termbase as it was.
            Termbase = new Termbase(termBaseStatus);
        }

        /// <summary>The termbase the wizard works on.</summary>
        public TermbaseStatus TermBaseStatus { get; set; }

        public Termbase Termbase { get; set; }

        public IFilterDefinition Filter { get; set; }

        public bool DidDelete { get; set; }
    }
}
