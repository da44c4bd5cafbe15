/*
 * Extends the document structure info column so that releasing the mouse on a row's cell opens a
 * modal SegmentStructureInfoDialog for the paragraph unit the row belongs to. The unit is found by
 * walking up the parents of the row's StartsAfter node to the nearest paragraph-unit container.
 * The column's tooltip also keeps the base text and adds one line for each length-info context.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// A segment structure info column implementation which shows a context information
    /// window
    /// </summary>
    class StudioDocumentStructureInfoColumn : DocumentStructureInfoColumn
    {
        /// <summary>
        /// Both settings are only passed on to each dialog that is created.
        /// </summary>
        private readonly IHelpService _helpService;
        private readonly IDisplaySettings _displaySettings;

        public StudioDocumentStructureInfoColumn(IHelpService helpService, IDisplaySettings displaySettings)
        {
            _helpService = helpService;
            _displaySettings = displaySettings;
        }

        public override void OnCellMouseUp(IRowInfo row, Rectangle cellBounds, MouseEventArgs e)
        {
            var paragraphUnitContainerNode = GetParagraphUnit(row);
            if (paragraphUnitContainerNode != null)
            {
                // The using block disposes the dialog once the modal ShowDialog call returns.
                using (var form = new SegmentStructureInfoDialog(_helpService, _displaySettings))
                {
                    form.ParagraphUnit = paragraphUnitContainerNode.ParagraphUnit;
                    // The form that is active at the moment owns the dialog.
                    form.ShowDialog(Form.ActiveForm);
                }
            }
        }

        private IParagraphUnitContainerNode GetParagraphUnit(IRowInfo row)
        {
            // The search begins at the node the row starts after and moves to its parent on each
            // pass.
            var node = row.StartsAfter;
	        while (node != null)
	        {
		        var parent = node.Parent;
		        var paragraphUnitContainerNode = parent as IParagraphUnitContainerNode;
		        if (paragraphUnitContainerNode != null)
		        {
			        var endNode = paragraphUnitContainerNode.EndNode;
			        // If the row starts right after the unit's end node, the row begins past that
			        // unit and belongs to none, so no dialog opens.
			        if (endNode == row.StartsAfter)
			        {
				        return null;
			        }
			        return paragraphUnitContainerNode;
		        }
		        node = parent;
	        }
	        // The root was reached without finding any paragraph unit.
	        return null;
        }

        protected override string GetContextToolTip(IRowInfo row)
        {
            StringBuilder sb = new StringBuilder();
            // The base tooltip, if any, comes first, and the length entries follow it.
            string tooltip = base.GetContextToolTip(row);
            if (!string.IsNullOrEmpty(tooltip))
            {
                sb.Append(tooltip);
            }
            var contexts = GetContext(row);
            if (contexts != null)
            {
                if (contexts.Contexts != null)
                {
                    foreach (var context in contexts.Contexts)
                    {
                        // Only contexts of type "x-tm-length-info" are added, each as "name:
                        // additional information".
                        if (context.ContextType == "x-tm-length-info")
                        {
                            // A newline is added only between entries, never before the first one.
                            if (sb.Length > 0)
                            {
                                sb.Append("\n");
                            }
                            sb.Append(context.DisplayName);
                            sb.Append(": ");
                            sb.Append(StructureContextInfo.GetAdditionalInformation(context));
                        }
                    }
                }
            }
            // An empty result becomes null rather than an empty string.
            return sb.Length > 0 ? sb.ToString() : null;
        }
    }
}
