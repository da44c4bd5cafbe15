/*
 * Describes how one kind of batch EditAction is shown to the user: a type name, a compatibility
 * test, two editor calls tied to an owner window, and a summary text for a given action.
 */
#region Usings directives

using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    interface IEditActionDisplayInfo
    {
        string TypeDisplayName { get; }
        bool IsCompatible(EditAction editAction);
        EditAction DisplayEditor(IWin32Window ownerWindow);
        bool DisplayEditor(IWin32Window ownerWindow, EditAction editAction);
        string GetDisplaySummaryString(EditAction editAction);
    }
}
