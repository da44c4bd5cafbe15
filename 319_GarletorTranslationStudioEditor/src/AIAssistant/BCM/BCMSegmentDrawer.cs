/*
 * Renders a BCM segment's target content as a WPF Span for display in the AI assistant. Each visit
 * method walks its container's children through VisitChildren and appends inlines to the shared
 * _result span. The flags _isParentLockedContent, _isParentRevision and _revisionType are set on
 * entering a container and cleared on leaving it, and they decide the colour of the text, terms
 * and tags drawn inside. Starting at VisitSegment gives a fresh span, cleared flags and recomputed
 * font sizes, and Result then holds the finished span. All drawing of tags, terms, locks and
 * comments is delegated to IElementDrawer.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Bcm.BcmModel.Extensions;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using EditorTagDisplayMode = Garletor.DesktopEditor.EditorApi.TagDisplayMode;
using EditorRevisionType = Garletor.Core.Bcm.BcmModel.RevisionType;
using Paragraph = Garletor.Core.Bcm.BcmModel.Paragraph;

namespace Garletor.TranslationStudio.Editor.AIAssistant.BCM
{
    public class BCMSegmentDrawer : BcmVisitor, IBCMSegmentDrawer
    {
        #region Fields
        /// <summary>
        /// Points subtracted from the editor's maximum font size to get the comment size when font
        /// sizes are adapted; see SetFontSizes.
        /// </summary>
        private const double CommentFontSizeAdjustment = 4;
        private readonly IElementDrawer _elementDrawer;
        /// <summary>
        /// Every visit appends to this span. It is replaced at the start of each segment, so a
        /// reference read from Result earlier keeps the previous segment's content.
        /// </summary>
        private Span _result;
        private readonly IEditorPreferences _editorPreferences;
        private readonly SolidColorBrush _grayBrush = new SolidColorBrush(Colors.Gray);
        private readonly SolidColorBrush _redBrush = new SolidColorBrush(Colors.Red);
        private readonly SolidColorBrush _royalBlueBrush = new SolidColorBrush(Colors.RoyalBlue);
        /// <summary>
        /// Baseline size for translation text and tags, and also the lower bound when editor font
        /// adaptation is on.
        /// </summary>
        private readonly double _defaultFontSize = 12.5;
        private double _translationFontSize;
        private double _commentFontSize;
        private bool _isParentRevision;
        /// <summary>
        /// Only meaningful while _isParentRevision is true; it is reset to None when the revision
        /// container ends.
        /// </summary>
        private RevisionType _revisionType;
        private bool _isParentLockedContent;

        #endregion

        public BCMSegmentDrawer(IElementDrawer elementDrawer, IEditorPreferences editorPreferences)
        {
            _elementDrawer = elementDrawer;
            _editorPreferences = editorPreferences;
            _result = new Span();

            SetFontSizes();
        }

        public Span Result => _result;

        /// <summary>
        /// A tag pair without a Definition gets no tag shapes, but its children are still drawn, so
        /// the inner text appears without bracketing tags.
        /// </summary>
        public override void VisitTagPair(TagPair tagPair)
        {
            if (tagPair.Definition != null)
            {
                _result.Inlines.Add(CreateOpenTagBorder(tagPair));
            }

            VisitChildren(tagPair);

            if (tagPair.Definition != null)
            {
                _result.Inlines.Add(CreateCloseTagBorder(tagPair));
            }
        }

        /// <summary>
        /// A placeholder without a Definition produces no inline at all.
        /// </summary>
        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
            if (tag.Definition != null)
            {
                _result.Inlines.Add(CreatePlaceholderTagBorder(tag));
            }
        }

        public override void VisitText(TextMarkup text)
        {
            _result.Inlines.Add(CreateRunElement(text));
        }

        /// <summary>
        /// Clears the state left by any previous segment so that one drawer instance can be reused
        /// for successive segments.
        /// </summary>
        public override void VisitSegment(Segment segment)
        {
            _result = new Span();
            // reset
            _isParentRevision = false;
            _revisionType = EditorRevisionType.None;
            _isParentLockedContent = false;

            SetFontSizes();
            VisitChildren(segment);
        }

        /// <summary>
        /// A lock icon is appended before and after the contents, and CreateRunElement forces the
        /// text inside to gray.
        /// </summary>
        public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
        {
            _isParentLockedContent = true;

            _result.Inlines.Add(_elementDrawer.DrawLock());
            VisitChildren(lockedContentContainer);
            _result.Inlines.Add(_elementDrawer.DrawLock());

            _isParentLockedContent = false;
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            // We don't support nested revisions in GARLETOR xliff
            // So fair enough to assume there will not be a nested revision
            _revisionType = revisionContainer.RevisionType;
            _isParentRevision = true;

            VisitChildren(revisionContainer);

            // Restoring None afterwards keeps text that follows the revision container in its
            // default colours.
            _revisionType = EditorRevisionType.None;
            _isParentRevision = false;
        }

        /// <summary>
        /// Children are drawn first, so the comment text appears after the commented content. It is
        /// separated by two line breaks, which leave one blank line, and uses the comment font
        /// size.
        /// </summary>
        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            VisitChildren(commentContainer);

            _result.Inlines.Add(new LineBreak());
            _result.Inlines.Add(new LineBreak());
            _result.Inlines.Add(_elementDrawer.DrawComment(commentContainer.Definition.Text, _commentFontSize));

        }

        /// <summary>
        /// The term's text is first drawn as an ordinary run and then swapped for a bordered
        /// element by HilightTerminology.
        /// </summary>
        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
            VisitChildren(terminologyAnnotation);
            HilightTerminology(_result);
        }

        /// <summary>
        /// Relies on the term's text being the last inline in the span. It reads that inline's
        /// text, removes the inline and appends an InlineUIContainer holding the term border in its
        /// place. Colours follow the same priority as CreateRunElement: locked content is gray;
        /// otherwise deleted revisions are red, automatic revisions are royal blue, and everything
        /// else is black.
        /// </summary>
        private void HilightTerminology(Span translationSpan)
        {
            // Terminology container because it contains only a single text markup,
            // and span will not do the hilighting correctly, we will create a border with the hilighting.
            Inline lastInlineRun = translationSpan.Inlines.Last();
            string termText = new TextRange(lastInlineRun.ContentStart, lastInlineRun.ContentEnd).Text;
            Color foreground = Colors.Black;

            if (_isParentLockedContent)
            {
                foreground = Colors.Gray;
            }
            else if (_isParentRevision)
            {
                if (_revisionType == EditorRevisionType.Deleted)
                {
                    foreground = Colors.Red;
                }
                else if (_revisionType == EditorRevisionType.Automatic)
                {
                    foreground = Colors.RoyalBlue;
                }
            }

            Border border = _elementDrawer.GetTermBorder(termText, foreground, _translationFontSize);
            translationSpan.Inlines.Remove(lastInlineRun);

            // Centring the baseline keeps the framed term vertically in line with the surrounding
            // runs.
            var inlineElement = new InlineUIContainer(border) { BaselineAlignment = BaselineAlignment.Center };
            translationSpan.Inlines.Add(inlineElement);
        }

        /// <summary>
        /// Dispatches each child back to this visitor, so nested containers recurse through the
        /// matching Visit method.
        /// </summary>
        private void VisitChildren(MarkupDataContainer container)
        {
            container.ForEach(markupData => markupData.AcceptVisitor(this));
        }

        /// <summary>
        /// Locked content takes priority and returns gray text without checking the revision state.
        /// In a deleted revision the text is struck through in red, in an automatic revision it is
        /// royal blue, and other revision types keep the default foreground.
        /// </summary>
        private Run CreateRunElement(TextMarkup text)
        {
            var run = new Run($"{text.Text}") { FontSize = _translationFontSize };

            if (_isParentLockedContent)
            {
                run.Foreground = _grayBrush;
                return run;
            }
            
            if (_isParentRevision)
            {
                if (_revisionType == EditorRevisionType.Deleted)
                {
                    run.TextDecorations = TextDecorations.Strikethrough;
                    run.Foreground = _redBrush;
                }
                else if (_revisionType == EditorRevisionType.Automatic)
                {
                    run.Foreground = _royalBlueBrush;
                }
            }

            return run;
        }

        private Border CreatePlaceholderTagBorder(PlaceholderTag tag)
        {
            string displayedText = SetPlaceholderTagDisplayText(tag);
            Color background = GetTagBackground();
            return _elementDrawer.DrawTag(displayedText, TagType.Standalone, background, _translationFontSize);
        }

        /// <summary>
        /// Tags default to dark magenta and are recoloured only inside automatic or deleted
        /// revisions; locked content does not change tag colour.
        /// </summary>
        private Color GetTagBackground()
        {
            Color background = Colors.DarkMagenta;

            if (_isParentRevision)
            {
                if (_revisionType == EditorRevisionType.Automatic)
                {
                    background = Colors.RoyalBlue;
                }
                else if (_revisionType == EditorRevisionType.Deleted)
                {
                    background = Colors.Red;
                }
            }

            return background;
        }

        private Border CreateCloseTagBorder(TagPair tagPair)
        {
            string displayedText = SetEndTagPairDisplayText(tagPair);
            Color background = GetTagBackground();
            return _elementDrawer.DrawTag(displayedText, TagType.Closing, background, _translationFontSize);
        }

        /// <summary>
        /// The display text follows the editor's tag display mode: the raw tag content for Full,
        /// the short display text for Medium, the tag number for Compact, and empty for any other
        /// mode. Null Full or Medium text becomes an empty string.
        /// </summary>
        private string SetStartTagPairDisplayText(TagPair tagPair)
        {
            switch (_editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode.Value)
            {
                case EditorTagDisplayMode.Full:
                    return tagPair.Definition.StartTagContent ?? string.Empty;
                case EditorTagDisplayMode.Medium:
                    return tagPair.Definition.StartTagDisplayText ?? string.Empty;
                case EditorTagDisplayMode.Compact:
                    return tagPair.TagNumber;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same mode mapping as SetStartTagPairDisplayText, but it reads the end-tag content and
        /// end-tag display text.
        /// </summary>
        private string SetEndTagPairDisplayText(TagPair tagPair)
        {
            switch (_editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode.Value)
            {
                case EditorTagDisplayMode.Full:
                    return tagPair.Definition.EndTagContent ?? string.Empty;
                case EditorTagDisplayMode.Medium:
                    return tagPair.Definition.EndTagDisplayText ?? string.Empty;
                case EditorTagDisplayMode.Compact:
                    return tagPair.TagNumber;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same mode mapping for standalone placeholders, using the placeholder's own content and
        /// display text.
        /// </summary>
        private string SetPlaceholderTagDisplayText(PlaceholderTag tag)
        {
            switch (_editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode.Value)
            {
                case EditorTagDisplayMode.Full:
                    return tag.Definition.TagContent ?? string.Empty;
                case EditorTagDisplayMode.Medium:
                    return tag.Definition.DisplayText ?? string.Empty;
                case EditorTagDisplayMode.Compact:
                    return tag.TagNumber;
                default:
                    return string.Empty;
            }
        }

        private Border CreateOpenTagBorder(TagPair tagPair)
        {
            string displayedText = SetStartTagPairDisplayText(tagPair);
            Color background = GetTagBackground();
            return _elementDrawer.DrawTag(displayedText, TagType.Opening, background, _translationFontSize);
        }

        /// <summary>
        /// Any feedback container in the segment makes the whole drawing fail with
        /// NotSupportedException.
        /// </summary>
        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
            throw new System.NotSupportedException();
        }

        //no actual use case for the below visits
        public override void VisitParagraph(Paragraph paragraph)
        {
            throw new NotSupportedException();
        }

        public override void VisitStructure(StructureTag structureTag)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Translation text defaults to 12.5 and comments to the span's own font size. When the
        /// editor's TranslationSourceTarget settings adapt font sizes, each becomes the larger of
        /// its default and the adapted value. With MaxFontSize 16, translation text is 16 and
        /// comments are max(span size, 12); with MaxFontSize 10, translation text stays at 12.5.
        /// </summary>
        private void SetFontSizes()
        {
            _translationFontSize = _defaultFontSize;

            // Reads the size of the current _result, which is why VisitSegment creates the new
            // span before calling this method.
            _commentFontSize = _result.FontSize;

            EditControlFontSizeSettings textSettings =
                _editorPreferences.EditorDisplaySettings.GetFontSizeSettings(EditControlType
                    .TranslationSourceTarget);

            if (textSettings != null && textSettings.AdaptFontSizes)
            {
                _translationFontSize = Math.Max(_defaultFontSize, textSettings.MaxFontSize);
                _commentFontSize = Math.Max(_result.FontSize, textSettings.MaxFontSize - CommentFontSizeAdjustment);
            }
        }
    }
}
