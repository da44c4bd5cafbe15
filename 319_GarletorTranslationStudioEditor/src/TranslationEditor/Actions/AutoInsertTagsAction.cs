/*
 * Adds editor tags to the active target segment that the target is missing. It takes the
 * file-based translation memories from the document's translation search cascade and gets an
 * aligned translation unit from them. It then computes where the missing tags go and writes the
 * repaired target back into the document. Each time the active document changes, the behavior
 * object is rebuilt from that document's source and target cultures. That object decides whether
 * the action is enabled and whether the computed tag placements are accepted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.MatchRepair.Core;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.Core;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Logger;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [DynamicAction( Id = "AutoTagPlacementAction"
        , Name = "AutoInsertTagsAction_Name"
        , TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Editor
        , TargetCommandBarSiteId = "translatabledocumenteditor"
        , Category = "Category_Editor")]
    [Shortcut(Keys.LButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control | Keys.Alt)]
    class AutoInsertTagsAction : AbstractActiveSegmentAction
    {
        /// <summary>
        /// Gets the target segment node.
        /// </summary>
        /// <value>The target segment node.</value>
        private ISegmentContainerNode TargetSegmentNode
        {
            get
            {
                // The cast assumes ActiveDocument implements IInternalDocument; when the active
                // view is not a side-by-side editing view, the as-cast yields null and the
                // property returns null.
                SideBySideDocumentEditingView view = ((IInternalDocument)ActiveDocument).ActiveView.DocumentView as SideBySideDocumentEditingView;
                return view?.ActiveTargetSegment;
            }
        }

        /// <summary>
        /// Set by OnActiveDocumentChanged and null while no document descriptor exists, which keeps
        /// IsActionEnabled false.
        /// </summary>
        private AutoInsertTagsBehavior _behavior;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="editorService">The editor service.</param>
        public AutoInsertTagsAction(IEditorService editorService)
            : base("AutoTagPlacementAction", StringResources.AutoTagPlacementAction_Name, editorService)
        {
            Icon = ImageResources.AutoInsertTags;
            ToolTipText = StringResources.AutoTagPlacementAction_Description;

            UpdateAction();
        }

        protected override void OnActiveDocumentChanged()
        {
            var document = ActiveDocument?.Descriptor;
            if (document == null)
            {
                _behavior = null;
                return;
            }

            // Bound to the source and target cultures of this document, so switching documents
            // yields a fresh behavior for the new language pair.
            _behavior = new AutoInsertTagsBehavior(document.SourceLanguage.CultureInfo, document.TargetLanguage.CultureInfo, new Log("AutoInsertTagsBehavior"));
            
            base.OnActiveDocumentChanged();
        }

        protected override bool IsActionEnabled()
        {
            // Short-circuit order checks _behavior for null before calling it; a null
            // TargetSegmentNode is handed to the behavior unchanged.
            return base.IsActionEnabled() && _behavior != null && _behavior.IsActionEnabled(TargetSegmentNode);
        }

        public override void Execute()
        {
            // TargetSegmentNode is read again through the active view when inserting, rather than
            // being cached here.
            var tu = _behavior.AlignTranslationUnit(FilterFileBasedTms(), TargetSegmentNode);
            // Null arises either when no unit is aligned or when ApplyTags rejects the placements;
            // in both cases the segment is left untouched.
            var newTarget = tu == null ? null : ApplyTags(tu);
            if (null != newTarget)
            {
                ActiveDocument.InsertTagRepairedTarget(TargetSegmentNode, newTarget);
            }
        }

        /// <summary>
        /// Returns a list of file based TMs.
        /// </summary>
        /// <returns>List file-based translation memories found in the current project.</returns>
        private List<IFileBasedTranslationMemory> FilterFileBasedTms()
        {
            var translatableDocument = ActiveDocument;
            // Returns null when there is no document, and an empty list when there is no translation
            // provider or cascade. The caller passes the result on to AlignTranslationUnit.
            if (translatableDocument == null)
                return null;

            var editorTp = translatableDocument.EditorTranslationProvider;
            if (editorTp == null)
                return new List<IFileBasedTranslationMemory>();

            var cascade = editorTp.TranslationSearchCascade;
            if (cascade == null)
                return new List<IFileBasedTranslationMemory>();

            // Keeps only entries whose provider is a file-based TM, in cascade order; a cascade
            // with one other provider and two file-based TMs yields a two-element list.
            return (from ce in cascade.CascadeEntries
                    where ce.TranslationProviderLanguageDirection.TranslationProvider is IFileBasedTranslationMemory
                    select ce.TranslationProviderLanguageDirection.TranslationProvider as IFileBasedTranslationMemory).ToList();
        }

        /// <summary>
        /// Applies missing tag replacement to the segment.
        /// </summary>
        /// <param name="tu">The translation unit that contains the segment.</param>
        private Segment ApplyTags(TranslationUnit tu)
        {
            // Placements are derived from the unit's source, target and alignment data, not from
            // the editor segment directly.
            var tagPlacements = TagRepairer.GetMissingTargetTagPlacements(tu.SourceSegment, tu.TargetSegment, tu.AlignmentData);

            // A rejected result returns null, which Execute treats as nothing to insert.
            if (!_behavior.VerifyTagResults(tagPlacements))
            {
                return null;
            }

            // The returned segment is what Execute passes to InsertTagRepairedTarget to replace
            // the target.
            return TagRepairer.ApplyTargetTagPlacements(tu.SourceSegment, tu.TargetSegment, tagPlacements);
        }
    }
}
