using System.Runtime.Serialization;

using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction
{
    [DataContract()]
    partial class EditActionDeleteTerms : EditAction
    {
    }
}
