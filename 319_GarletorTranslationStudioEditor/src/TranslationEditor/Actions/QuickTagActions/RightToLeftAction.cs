/*
 * Switches the paragraph under the active row of the side-by-side editor to right-to-left
 * direction from a context menu. Apart from its id, name, icon and the direction it passes, it
 * matches the left-to-right action step for step. The constructor sets the icon after the base has
 * received the id, localized name and editor service.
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
    /// Appears as a dynamic item in the context menu of the dockable view whose site id is
    /// translatabledocumenteditor.
    /// </summary>
    [DynamicAction(Id = "RightToLeft", Name = "QuickTagRightToLeft_Name", TargetCommandBarSiteId = "translatabledocumenteditor",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.DockableViewContextMenu, Category = "Category_Editor_QuickTags")]
	internal class RightToLeftAction : AbstractSelectionDependentAction
    {
        public RightToLeftAction(IEditorService editorService) : base("RightToLeft",
            StringResources.RightToLeftAction_Name, editorService)
        {
            Icon = ImageResources.RightToLeft;
        }

        /// <summary>
        /// Runs against whatever view is active when it is invoked; if that view is not a
        /// SideBySideDocumentEditingView, it does nothing.
        /// </summary>
        public override void Execute()
        {
            // Try to get the active row and container
            if (ActiveDocument.ActiveView.DocumentView is SideBySideDocumentEditingView sideBySideDocumentEditingView)
            {
                // The explicit cast to IEditControl throws InvalidCastException if the editor
                // target does not implement it.
                var activeRow = ((IEditControl)sideBySideDocumentEditingView.SideBySideEditor.Target).ActiveRow;

                // A missing row or paragraph container leaves the document unchanged.
                if (activeRow != null && activeRow.ParagraphContainer != null)
                {
                    // Change text direction for the paragraph
                    sideBySideDocumentEditingView.SideBySideEditor.Target.ChangeParagraphTextDirection(activeRow.ParagraphContainer.Paragraph, FileTypeSupport.Framework.Direction.RightToLeft);
                }
            }
        }
    }
}
