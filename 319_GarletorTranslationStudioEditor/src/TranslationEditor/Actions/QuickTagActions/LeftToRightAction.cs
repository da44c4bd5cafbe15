/*
 * Switches the paragraph under the active row of the side-by-side editor to left-to-right
 * direction from a context menu. The constructor passes the base the action id, a localized name
 * and the editor service, then sets the icon. Execute reads the current view each time it runs and
 * changes only that one paragraph.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	/// <summary>
	/// Registered as a dynamic item in the context menu of the dockable view whose site id is
	/// translatabledocumenteditor.
	/// </summary>
	[DynamicAction(Id = "LeftToRight", Name = "QuickTagLeftToRight_Name", TargetCommandBarSiteId = "translatabledocumenteditor",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.DockableViewContextMenu, Category = "Category_Editor_QuickTags")]
	internal class LeftToRightAction : AbstractSelectionDependentAction
	{
		public LeftToRightAction(IEditorService editorService) : base("LeftToRight",
			StringResources.LeftToRightAction_Name, editorService)
		{
			Icon = ImageResources.LeftToRight;
		}

        public override void Execute()
        {
            // Try to get the active row and container
            if (ActiveDocument.ActiveView.DocumentView is SideBySideDocumentEditingView sideBySideDocumentEditingView)
            {
                // ActiveRow is only reachable through IEditControl, and this explicit cast throws
                // InvalidCastException if the target does not implement it.
                var activeRow = ((IEditControl)sideBySideDocumentEditingView.SideBySideEditor.Target).ActiveRow;

                // With no active row, or a row without a paragraph container, nothing changes.
                if (activeRow != null && activeRow.ParagraphContainer != null)
                {
                    // Change text direction for the paragraph
                    sideBySideDocumentEditingView.SideBySideEditor.Target.ChangeParagraphTextDirection(activeRow.ParagraphContainer.Paragraph, FileTypeSupport.Framework.Direction.LeftToRight);
                }
            }
        }
    }
}
