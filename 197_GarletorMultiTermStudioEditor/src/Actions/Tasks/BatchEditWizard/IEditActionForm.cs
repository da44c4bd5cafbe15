/*
 * Pairs a batch EditAction, which can be read and set, with the Windows Forms Form used to edit
 * it.
 */
#region Usings directives

using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    interface IEditActionForm
    {
        EditAction EditAction { get; set; }
        Form Form { get; }
    }
}
