using System.Linq;
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Gives the selected segments (or, with no rows selected, the active segment) one confirmation level, as one
    /// edit that can be undone.
    /// </summary>
    public class SetSelectionSegmentConfirmationLevelAction : AbstractActiveSegmentAction
    {
        private readonly ConfirmationLevel _confirmationLevel;

        public SetSelectionSegmentConfirmationLevelAction(IEditorService editorService, ConfirmationLevel confirmationLevel, string id, string text)
            : base(id, text, editorService)
        {
            _confirmationLevel = confirmationLevel;
        }

        /// <summary>
        /// The level the action sets.
        /// </summary>
        public ConfirmationLevel ConfirmationLevel => _confirmationLevel;

        public override void Execute()
        {
            var view = ActiveEditingView as SideBySideDocumentEditingView;
            var document = ActiveDocument;
            if (view == null || document == null)
            {
                return;
            }
            var segments = view.HasSelectedRows
                ? view.TargetEditControl.Rows.Where(row => row.Selected && row.IsSegment).Select(row => row.SegmentContainer).ToList()
                : new[] { view.ActiveTargetSegment }.Where(segment => segment != null).ToList();
            if (segments.Count == 0)
            {
                return;
            }
            document.BeginCompositeCommand(Text);
            try
            {
                foreach (var segment in segments)
                {
                    var properties = (ISegmentPairProperties)segment.Segment.Properties.Clone();
                    properties.ConfirmationLevel = _confirmationLevel;
                    document.UpdateSegmentPairProperties(segment, properties);
                }
            }
            finally
            {
                document.EndCompositeCommand();
            }
        }
    }
}
