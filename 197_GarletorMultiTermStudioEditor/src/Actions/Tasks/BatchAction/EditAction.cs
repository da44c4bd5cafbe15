/*
 * Abstract base for batch edit actions, serialized as data contracts. Apply edits one entry using
 * the wizard data.
 */
using System.Runtime.Serialization;

using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction
{
    /// <summary>
    /// Registers the search-and-replace action for data contract serialization.
    /// </summary>
    [KnownType(typeof(EditActionSearchReplace))]
    [DataContract()]
    public abstract class EditAction
    {
        public abstract bool Apply(AbstractWizardData wizardData, EntryEntity entryEntity);
    }
}
