/*
 * Turns the entities inside a ParaLine into content items on the para line in progress. Names in
 * the ignore list are refused outright. Known names become strings, characters, frame, footnote
 * and table references, element ends, prefix and suffix markers, or conditional endings; a few set
 * flags or the text rectangle id instead. Any other entity becomes UnsupportedContent, with
 * nesting counted in this route's own field, so an unsupported collection is added once and its
 * contents are skipped until its end tag.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine
{
    internal class ParaLineInnerEntitiesRoute : FilterRoute<MifEntity>
    {
        /// <summary>
        /// These names are refused whatever their entity type. They add no content and never change
        /// the nesting count.
        /// </summary>
        private static readonly IReadOnlyCollection<string> IgnoredEntities = new List<string>
        {
            "Font",
            "Variable",
            "Marker",
            "RubiCompositeBegin",
            "RubiCompositeEnd",
            "RubiTextBegin",
            "ElementBegin",
            "Element",
            "Conditional",
            "TextInset",
            "XRef",
            "TextInsetEnd"
        };

        private readonly ParaLineCreationContext _paraLineCreationContext;
        private readonly ConditionalParsingContext _conditionalParsingContext;
        /// <summary>
        /// This count lives in the route instance rather than in a shared context, and nothing here
        /// resets it. It therefore carries over from one para line to the next for as long as this
        /// object lives.
        /// </summary>
        private int _unsupportedContentNestingLevel;

        public ParaLineInnerEntitiesRoute(
            ParaLineCreationContext paraLineCreationContext,
            ConditionalParsingContext conditionalParsingContext)
        {
            _paraLineCreationContext = paraLineCreationContext;
            _conditionalParsingContext = conditionalParsingContext;
            _unsupportedContentNestingLevel = 0;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return !IgnoredEntities.Contains(message.Name);
        }

        protected override void Handle(MifEntity message)
        {
            var currentPara = _paraLineCreationContext.ParaLineInProgress;

            // While inside an unsupported collection, every entity is swallowed by the counter,
            // even a known name such as String.
            if (_unsupportedContentNestingLevel > 0)
            {
                HandleAsUnsupported(message);
                return;
            }

            var value = message.Value;

            switch (message.Name)
            {
                case "TextRectID":
                    currentPara.TextRectId = value;
                    break;
                case "String":
                    currentPara.Contents.Add(new MifString(value));
                    break;

                case "Char":
                    currentPara.Contents.Add(new MifChar(value));
                    break;

                case "AFrame":
                    currentPara.Contents.Add(new AFrame(value));
                    break;

                case "FNote":
                    currentPara.Contents.Add(new FNoteReference(value));
                    break;

                case "InlineComponent":
                    currentPara.HasInlineComponent = true;
                    break;

                case "InlineComponentEnd":
                    currentPara.HasInlineComponentEnd = true;
                    break;

                // If no earlier Conditional is stored in the shared context, nothing is added.
                // Otherwise the entry records that conditional together with this entity's
                // location.
                case "Unconditional":
                    if (_conditionalParsingContext.LastConditional != null)
                    {
                        currentPara.Contents.Add(new Unconditional(_conditionalParsingContext.LastConditional, message.Location));
                    }
                    break;

                case "PrefixEnd":
                    currentPara.Contents.Add(new PrefixEnd());
                    break;
                case "SuffixBegin":
                    currentPara.Contents.Add(new SuffixBegin());
                    break;
                case "ElementEnd":
                    var elementEnd = new ElementEnd { Tag = message.Value, StartLocation = message.Location };
                    _paraLineCreationContext.ParaLineInProgress.Contents.Add(elementEnd);
                    break;

                case "ATbl":
                    currentPara.Contents.Add(new ATable(value));
                    break;

                // Banner text markers are accepted but add no content, and they are not treated as
                // unsupported.
                case "BannerTextBegin":
                case "BannerTextEnd":
                    break;

                default:
                    HandleAsUnsupported(message);
                    break;
            }
        }

        private void HandleAsUnsupported(MifEntity entity)
        {
            // For example, the ParaLine's own end tag arrives at level 0 and is dropped. An
            // unknown collection's start tag at level 0 is added and lifts the count to 1. A leaf
            // inside it at level 1 is skipped, and its end tag lowers the count back to 0 without
            // being added.
            if ((entity.Type == EntityType.CollectionEndTag) && (_unsupportedContentNestingLevel == 0))
            {
                //Ignore the end tag of the parent container
                return;
            }
            if (_unsupportedContentNestingLevel == 0)
            {
                // The second argument is false here, where the paragraph-level route passes true.
                // There is also no ReplaceableContentFound check at this level.
                _paraLineCreationContext.ParaLineInProgress.Contents.Add(new UnsupportedContent(entity, false));
            }

            if (entity.Type == EntityType.CollectionStartTag)
            {
                _unsupportedContentNestingLevel++;
            }
            else if (entity.Type == EntityType.CollectionEndTag)
            {
                _unsupportedContentNestingLevel--;
            }
        }
    }
}
