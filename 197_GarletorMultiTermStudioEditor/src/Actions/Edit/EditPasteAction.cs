/*
 * Registers the editor paste command, which forwards to the term service's EditPaste and has no
 * shortcut attribute. The nested condition enables it only when two things hold: the editor status
 * string contains "editable", and the Windows Forms clipboard holds data in one of four text
 * formats. The enabled state therefore follows both the editor and the clipboard contents.
 */
#region Usings directives

using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticActionAttribute
    (
        Id = "MultiTerm.Studio.EditPasteAction",
        Name = "Menu_Edit_Paste_Name",
        Description = "Menu_Edit_Paste_Description",
        Icon = "Edit_Paste_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [Condition(typeof(EditorPasteCondition), ConditionResult.Disable)]
    internal class EditPasteAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            var service = Window.ServiceContext.GetService<ITermService>();
            service.EditPaste();
        }

        #endregion

        public class EditorPasteCondition : EditorEditCondition<ITermHit>
        {
            protected override bool IsEnabled(string status)
            {
                // Despite its name, this local holds the result of the "editable" test. A status
                // without that marker returns false before the clipboard is read.
                var hasSelection = status.IndexOf("editable") != -1;
                if (!hasSelection) return false;
                if (IsTextAvailableInClipboard()) return true;
                return false;
            }

            private bool IsTextAvailableInClipboard()
            {
                // GetDataObject returns null when the clipboard holds no data. In that case the
                // loop is skipped and false is returned.
                var obj = Clipboard.GetDataObject();
                if (obj != null)
                {
                    foreach (var format in obj.GetFormats())
                    {
                        // Each format name is compared as a string against Text, StringFormat,
                        // OemText and UnicodeText, and the first match ends the scan. A clipboard
                        // holding only an image format leaves paste disabled.
                        if (format == DataFormats.Text ||
                            format == DataFormats.StringFormat ||
                            format == DataFormats.OemText ||
                            format == DataFormats.UnicodeText)
                            return true;
                    }
                }
                return false;
            }
        }
    }
}
