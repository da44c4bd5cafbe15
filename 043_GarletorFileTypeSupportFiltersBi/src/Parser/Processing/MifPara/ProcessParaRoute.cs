/*
 * Turns each parsed MIF paragraph into at most one bilingual paragraph unit. Handle first sets up
 * a fresh base container, a post-paragraph message queue and the resolved paragraph formatting. It
 * then flattens the paragraph's lines into one content list, cleans that list and publishes each
 * item, so other routes fill the base container. Next it wraps the container's contents into a
 * paragraph unit with formatting, location and conditional data, resets the per-paragraph
 * contexts, and only then publishes the queued messages. Inline-component and text-inset nesting
 * live in shared contexts that this route never resets, so they can span paragraphs.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.TextInsets;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara
{
    internal class ProcessParaRoute : FilterRoute<Para>
    {
        private readonly ConditionalProcessingContext _conditionalProcessingContext;
        private readonly ContextInfoManager _contextInfoManager;
        private readonly IDispatcher _dispatcher;
        private readonly FormattingParserService _formattingParserService;
        private readonly GarletorFrameworkService _frameworkService;
        private readonly MifObjectModelProcessingContext _mifObjectModelProcessingContext;
        private readonly ParaFormattingContext _paraFormattingContext;
        private readonly IBilingualContentHandler _paragraphOutputHandler;
        private readonly FilterProcessingContext _processingContext;
        private readonly TextInsetProcessingContext _textInsetProcessingContext;
        private readonly FrameMakerSettingsContext _settingsContext;

        public ProcessParaRoute(GarletorFrameworkService frameworkService, IBilingualContentHandler paragraphOutputHandler, FilterProcessingContext processingContext, IDispatcher dispatcher, FormattingParserService formattingParserService, ParaFormattingContext paraFormattingContext, MifObjectModelProcessingContext mifObjectModelProcessingContext, ConditionalProcessingContext conditionalProcessingContext, TextInsetProcessingContext textInsetProcessingContext, ContextInfoManager contextInfoManager, FrameMakerSettingsContext settingsContext)
        {
            _frameworkService = frameworkService;
            _paragraphOutputHandler = paragraphOutputHandler;
            _processingContext = processingContext;
            _dispatcher = dispatcher;
            _formattingParserService = formattingParserService;
            _paraFormattingContext = paraFormattingContext;
            _mifObjectModelProcessingContext = mifObjectModelProcessingContext;
            _conditionalProcessingContext = conditionalProcessingContext;
            _textInsetProcessingContext = textInsetProcessingContext;
            _contextInfoManager = contextInfoManager;
            _settingsContext = settingsContext;
        }

        /// <summary>
        /// Every Para is accepted, so every paragraph goes through Handle.
        /// </summary>
        protected override bool CanHandle(Para message)
        {
            return true;
        }

        protected override void Handle(Para message)
        {
            // Must run first, because the routes triggered by PublishItems write into the
            // BaseContainer and the queue list that are created here.
            PreParagraphProcessingSteps(message);

            // Publishing the paragraph lines
            // Each line triggers its own route to handle the string
            PublishItems(message);

            // Bundle-up all content into a native IParagraphUnit object and push the paragraph
            // unit to Studio for translation
            OutputParagraphUnit(message);

            // Runs before the queued post-paragraph messages are published, so those messages are
            // handled only after this paragraph's containers and formatting have been reset.
            PostParagraphProcessingSteps();

            PublishPostParagraphMessages();
        }

        private void PostParagraphProcessingSteps()
        {
            _processingContext.ResetContainers();
            _paraFormattingContext.Reset();
        }

        private void PreParagraphProcessingSteps(Para message)
        {
            // An auto-number definition is published only once per StartLocation; the set in the
            // shared model context remembers which ones were sent. If two paragraphs share a
            // definition at the same location, only the first publishes it.
            if (message.Pgf?.AutoNumberDefinition != null &&
                !_mifObjectModelProcessingContext.AutoNumberFormatsProcessed.Contains(message.Pgf
                    .AutoNumberDefinition.StartLocation))
            {
                _mifObjectModelProcessingContext.AutoNumberFormatsProcessed.Add(message.Pgf.AutoNumberDefinition
                    .StartLocation);
                _dispatcher.Publish(message.Pgf.AutoNumberDefinition);
            }

            // Each paragraph gets a new, empty base container, which the item routes fill.
            _processingContext.BaseContainer = _frameworkService.CreateContainer();
            // A stack is used, and each paragraph pushes its own list. Routes can queue messages
            // into the top list, and PublishPostParagraphMessages pops that list after draining
            // it.
            _processingContext.PostParagraphProcessing.Push(new List<IMessage>());

            var pgf = _formattingParserService.GetParaFormattingWithDirection(message.Pgf);
            _paraFormattingContext.CurrentParagraphFormatting = pgf;

            // This is null when the paragraph format has no font.
            _paraFormattingContext.SymbolFontName = pgf.PgfFont?.GetFontFamilyIfSymbolFont();
        }

        private void PublishPostParagraphMessages()
        {
            // Returns quietly when the stack is empty, instead of letting Peek throw.
            if (!_processingContext.PostParagraphProcessing.Any())
            {
                return;
            }

            // The top list is drained one item at a time instead of being iterated, so messages
            // added to it while earlier ones are published also go out, in queue order. The list
            // is popped only once it is empty.
            var list = _processingContext.PostParagraphProcessing.Peek();
            while (list.Any())
            {
                var message = list.First();
                list.Remove(message);
                _dispatcher.Publish(message);
            }

            _processingContext.PostParagraphProcessing.Pop();
        }

        private void OutputParagraphUnit(Para para)
        {
            // Formatting must be closed and turned into tag pairs before the emptiness check, so
            // that the container's final content is settled first.
            _formattingParserService.CloseAllOpenFormattingContainers();
            _formattingParserService.ConvertAllFormattingContainersToTagPairs();

            // An empty paragraph makes no unit. The post-paragraph steps still run because Handle
            // calls them after this method returns.
            if (!_processingContext.BaseContainer.Any())
            {
                return;
            }
            if(para.PgfTag != null)
            {
                // Paragraphs whose PgfTag is listed as non-translatable are dropped, even when
                // they have content. Early returns also skip SetConditionalMetadata, so any
                // gathered conditional metadata is not cleared and goes on to the next unit that
                // is emitted.
                if (_settingsContext.NonTranslatableStylesSettings.NonTranslatableStyles.Contains(para.PgfTag))
                {
                    return;
                }
            }

            // Order matters: the unit has to exist with its source filled first.
            // SetConditionalFormatting runs after SetParagraphFormattingAndTextDirection, so
            // hidden-conditional formatting replaces the default formatting set there.
            IParagraphUnit paragraph = CreateParagraphUnit();
            SetParagraphFormattingAndTextDirection(paragraph);
            SetLocationMetadata(paragraph, para);
            SetConditionalMetadata(paragraph);
            SetConditionalFormatting(paragraph);

            _paragraphOutputHandler.ProcessParagraphUnit(paragraph);
        }

        private IParagraphUnit CreateParagraphUnit()
        {
            // The paragraph context is pushed only for the time the unit is created, so
            // ContextInformations includes it when needed, and it is popped right after.
            _contextInfoManager.PushParagraphContextWhenNeeded(_paraFormattingContext.CurrentParagraphFormatting);
            var paragraphUnit = _frameworkService.CreateParagraphUnit(_processingContext.ContextInformations,
                _processingContext.CurrentStructureInfo);

            // Moves the items out of the base container into the unit's source.
            _processingContext.BaseContainer.MoveAllItemsTo(paragraphUnit.Source);
            _contextInfoManager.PopParagraphContextWhenNeeded();

            return paragraphUnit;
        }

        private void SetParagraphFormattingAndTextDirection(IParagraphUnit paragraph)
        {
            var paragraphFormatting = _paraFormattingContext.CurrentParagraphFormatting;
            paragraph.DefaultContext().DefaultFormatting =
                _formattingParserService.CreateFormattingGroupFor(paragraphFormatting.PgfFont);

            // With no PgfDir, the source keeps whatever text direction the framework gave it.
            if (paragraphFormatting.PgfDir == null)
            {
                return;
            }

            paragraph.Source.TextDirection = paragraphFormatting.IsLeftToRight()
                ? Direction.LeftToRight
                : Direction.RightToLeft;
        }

        private void SetLocationMetadata(IParagraphUnit paragraph, Para para)
        {
            // Records the paragraph's start location as text under the StartsAt metadata key.
            paragraph.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, para.StartLocation.ToString());
        }

        private void SetConditionalMetadata(IParagraphUnit paragraph)
        {
            foreach (var metaData in _conditionalProcessingContext.ConditionalMetadata)
            {
                paragraph.DefaultContext().SetMetaData(metaData.Key, metaData.Value);
            }

            // Cleared once applied, so each metadata entry is attached to a single unit only.
            _conditionalProcessingContext.ConditionalMetadata.Clear();
        }

        private void SetConditionalFormatting(IParagraphUnit paragraph)
        {
            // Set back to null after use, so hidden formatting applies to one unit only.
            if (_conditionalProcessingContext.HiddenConditionalFormatting == null)
            {
                return;
            }

            paragraph.DefaultContext().DefaultFormatting = _conditionalProcessingContext.HiddenConditionalFormatting;
            _conditionalProcessingContext.HiddenConditionalFormatting = null;
        }

        /// <summary>
        /// Builds one flat list from all lines, then runs the cleanup steps in order: structure
        /// prefix and suffix removal, balancing of conditionals, then track changes. After that it
        /// publishes each item.
        /// </summary>
        private void PublishItems(Para para)
        {
            var paraContents = new List<IParaLineContent>();
            foreach (var content in para.Contents)
            {
                var line = content as MifObjectModel.ParaLine;
                if (line != null)
                {
                    ExtractContentsFromParaLine(line, paraContents);
                    continue;
                }

                // Content that is neither a ParaLine nor UnsupportedContent is not published.
                if (content is UnsupportedContent unsupportedContent)
                {
                    paraContents.Add(unsupportedContent);
                }
            }

            RemoveStructureElementPrefixesAndSuffixes(paraContents);

            if (!_conditionalProcessingContext.SkipConditionalMarkers)
            {
                AddNecessaryConditionals(paraContents);
            }

            if (_settingsContext.CommonSettings.ApplyTrackChanges)
            {
                // ApplyTrackChanges returns a new list, which replaces the working list.
                paraContents = ApplyTrackChanges(paraContents);
            }

            foreach (var item in paraContents)
            {
                _dispatcher.Publish(item);
            }
        }

        private void ExtractContentsFromParaLine(MifObjectModel.ParaLine paraLine, List<IParaLineContent> target)
        {
            // The end check comes after the begin check, so a line that both opens and closes an
            // inline component leaves the flag false and keeps its content. A line that only opens
            // one is skipped. Later lines are skipped until one that ends the component, and that
            // line's contents are kept.
            if (paraLine.HasInlineComponent)
            {
                _mifObjectModelProcessingContext.IsInsideInlineComponent = true;
            }
            if (paraLine.HasInlineComponentEnd)
            {
                _mifObjectModelProcessingContext.IsInsideInlineComponent = false;
            }

            if (_mifObjectModelProcessingContext.IsInsideInlineComponent)
            {
                return;
            }

            foreach (var lineContent in paraLine.Contents)
            {
                if (IsSkippedTextInsetContent(lineContent)) { continue; }

                target.Add(lineContent);
            }
        }

        private bool IsSkippedTextInsetContent(IParaLineContent item)
        {
            // When inset content is processed, or the item is a Font, the item is kept. Fonts are
            // kept even inside a skipped inset.
            if (_settingsContext.CommonSettings.ProcessTextInsetContent ||
                (item is MifObjectModel.Font.Font)) { return false; }

            // The inset begin and end markers themselves are always kept. The counter tracks how
            // deeply insets are nested, and everything else is dropped while the counter says the
            // content is inside one.
            if (item is TextInset)
            {
                _textInsetProcessingContext.IncrementOpenedTextInsets();
                return false;
            }

            if (item is TextInsetEnd)
            {
                _textInsetProcessingContext.DecrementOpenedTextInsets();
                return false;
            }

            return _textInsetProcessingContext.IsInsideTextInset();
        }

        /// <summary>
        /// Removes structure-element prefix and suffix text but keeps Font items. The prefix runs
        /// from the item after ElementBegin through PrefixEnd, and the suffix runs from SuffixBegin
        /// up to just before ElementEnd. Example: in [ElementBegin, T1, Font, T2, PrefixEnd, X], at
        /// PrefixEnd (index 4) the range 1..4 becomes just Font, giving [ElementBegin, Font, X].
        /// The index drops to 1 and the loop resumes at X.
        /// </summary>
        private void RemoveStructureElementPrefixesAndSuffixes(List<IParaLineContent> list)
        {
            var startIndex = -1;
            var prefixStart = -1;

            for (var index = 0; index < list.Count; ++index)
            {
                var content = list[index];

                if (content is ElementBegin)
                {
                    startIndex = index;
                    prefixStart = -1;
                    continue;
                }

                if (content is SuffixBegin)
                {
                    prefixStart = index;
                    continue;
                }

                if (content is PrefixEnd && startIndex >= 0)
                {
                    // The range includes PrefixEnd itself, so the marker is removed along with the
                    // text.
                    RemoveAllExceptFontFromRange(list, startIndex + 1, index, ref index);
                    continue;
                }

                if (content is ElementEnd && prefixStart >= 0)
                {
                    // The range starts at SuffixBegin and stops before ElementEnd, so the
                    // ElementEnd marker stays in the list.
                    RemoveAllExceptFontFromRange(list, prefixStart, index - 1, ref index);
                    startIndex = -1;
                    prefixStart = -1;
                }
            }
        }

        /// <summary>
        /// Moves the Fonts in from..to to the front of the range, keeping their order, then removes
        /// the rest. The caller's loop index is lowered by the number removed, so its next ++ lands
        /// on the first item after the old range.
        /// </summary>
        private void RemoveAllExceptFontFromRange(List<IParaLineContent> list, int from, int to, ref int indexToAdjust)
        {
            for (var index = from; index <= to; ++index)
            {
                var font = list[index] as MifObjectModel.Font.Font;
                if (font != null)
                {
                    list[from++] = font;
                }
            }

            var count = to - from + 1;
            if (count > 0)
            {
                list.RemoveRange(from, count);
                indexToAdjust -= count;
            }
        }

        /// <summary>
        /// Makes the conditional markers balanced within one paragraph. If LastConditional is set
        /// on entry and the paragraph has no markers at all, the whole content is wrapped in a
        /// parser-added Conditional and Unconditional. If the paragraph ends with a conditional
        /// still open, a closing Unconditional is appended and LastConditional stays set. These two
        /// blocks never both run, because the open flag is only set together with the found flag.
        /// </summary>
        private void AddNecessaryConditionals(List<IParaLineContent> paraContents)
        {
            var isConditionalOpen = false;
            var conditionalOrUnconditionalFound = false;

            var index = 0;
            // A while loop is used because the handler inserts items and moves the index forward
            // itself.
            while (index < paraContents.Count)
            {
                HandleConditionalInParaContent(paraContents, ref index, ref isConditionalOpen,
                    ref conditionalOrUnconditionalFound);
            }

            if (_paraFormattingContext.LastConditional != null && !conditionalOrUnconditionalFound)
            {
                var conditional = new MifObjectModel.Conditional.Conditional(_paraFormattingContext.LastConditional)
                    {IsAddedByTheParser = true};
                paraContents.Insert(0, conditional);
                var unconditional = new Unconditional(_paraFormattingContext.LastConditional)
                    {IsAddedByTheParser = true};
                paraContents.Add(unconditional);
            }

            if (isConditionalOpen)
            {
                var unconditional = new Unconditional(_paraFormattingContext.LastConditional)
                    {IsAddedByTheParser = true};
                paraContents.Add(unconditional);
            }
        }

        private void HandleConditionalInParaContent(List<IParaLineContent> paraContents, ref int index, ref bool isConditionalOpen,
            ref bool conditionalOrUnconditionalFound)
        {
            var paraContent = paraContents[index];

            if (paraContent is MifObjectModel.Conditional.Conditional conditional)
            {
                // A new Conditional while another is active first closes the old one with an
                // inserted Unconditional. Example: in [C1, T, C2], reaching C2 at index 2 gives
                // [C1, T, U(C1), C2]. The index becomes 3, and the final ++ moves it past C2.
                if (_paraFormattingContext.LastConditional != null)
                {
                    var unconditional =
                        new Unconditional(_paraFormattingContext.LastConditional)
                            {IsAddedByTheParser = true};
                    paraContents.Insert(index, unconditional);
                    ++index;
                }

                _paraFormattingContext.LastConditional = conditional;

                isConditionalOpen = true;
                conditionalOrUnconditionalFound = true;
            }
            else if (paraContent is Unconditional)
            {
                // An Unconditional without a matching opener in this paragraph gets its inherited
                // Conditional, if any, inserted at position 0; the extra increment makes up for that
                // shift, so it runs only when one was inserted.
                if (!isConditionalOpen)
                {
                    if (_paraFormattingContext.LastConditional != null)
                    {
                        var currentConditional =
                            new MifObjectModel.Conditional.Conditional(_paraFormattingContext.LastConditional)
                                {IsAddedByTheParser = true};
                        paraContents.Insert(0, currentConditional);
                        ++index;
                    }
                }

                // Any Unconditional ends the active conditional, whether it was opened here or
                // inherited.
                _paraFormattingContext.LastConditional = null;

                isConditionalOpen = false;
                conditionalOrUnconditionalFound = true;
            }

            ++index;
        }

        /// <summary>
        /// Builds a new list with tracked changes applied. An inserted range keeps its content but
        /// loses its markers, unless the Conditional still has conditions after RemoveTrackChange.
        /// A deleted range is dropped together with its markers. The first Unconditional after
        /// either kind closes it, whatever it matches. Example: [C(ADDED,X), T1, U, C(DELETED), T2,
        /// U, T3] gives [C(X), T1, U, T3].
        /// </summary>
        private List<IParaLineContent> ApplyTrackChanges(List<IParaLineContent> paraContents)
        {
            bool deletedContentFound = false;
            bool insertedContentFound = false;
            bool addEmptyUnconditional = false;

            List<IParaLineContent> paraContentsWithTrackChanges = new List<IParaLineContent>();
            foreach (var paraContent in paraContents)
            {
                if (paraContent is MifObjectModel.Conditional.Conditional conditional)
                {
                    // The ADDED check comes first, so a Conditional that carries both markers is
                    // treated as inserted.
                    if (conditional.InConditions.Any(x => x == "FM8_TRACK_CHANGES_ADDED"))
                    {
                        conditional.RemoveTrackChange();
                        if (conditional.InConditions.Count > 0)
                        {
                            paraContentsWithTrackChanges.Add(conditional);
                            addEmptyUnconditional= true;
                        }
                        insertedContentFound = true;
                        continue;
                    }
                    if (conditional.InConditions.Any(x => x == "FM8_TRACK_CHANGES_DELETED"))
                    {
                        deletedContentFound = true;
                        continue;
                    }
                }
                else if (paraContent is Unconditional unconditional)
                {
                    if (insertedContentFound)
                    {
                        insertedContentFound = false;
                        if (addEmptyUnconditional)
                        {
                            unconditional.RemoveTrackChange();
                            paraContentsWithTrackChanges.Add(unconditional);
                            addEmptyUnconditional = false;
                        }
                        continue;
                    }
                    if (deletedContentFound)
                    {
                        deletedContentFound = false;
                        continue;
                    }

                }
                // This covers ordinary content, other Conditionals and unrelated Unconditionals.
                // Each one is kept unless it sits inside a deleted range.
                if (!deletedContentFound)
                {
                    paraContentsWithTrackChanges.Add(paraContent);
                }
            }

            return paraContentsWithTrackChanges;
        }
    }
}
