/*
 * Turns illustrations in a Word document (pictures, shapes, SmartArt, groups and older-format
 * drawings) into placeholder tags, with separate paragraphs for their text.
 * StartTagIllustrationOperations and EndTagIllustrationOperations keep a nesting count on the
 * shared illustration context. The outermost open saves parser and track-changes state and routes
 * bilingual content to an illustration handler, and the matching close restores the previous
 * handler. While an illustration is open, entities raised through the reference-content event are
 * buffered. ProcessIllustrationParagraphs must run before CreateIllustrationPlaceholder, which
 * swaps the buffered ranges that became paragraphs for marker tags, stores the result as
 * placeholder metadata and emits the paragraphs.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    using System;
    using System.Collections.Generic;
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    using Common.Illustration;
    using Constants;
    using ContentHandlers;
    using Context;
    using Context.DrawingML;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
    using System.Collections;
    using System.Linq;
    using System.Text;

    internal class IllustrationParserProcessorService
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly IllustrationParserProcessingContext _illustrationParserContext;
        private readonly ReferenceContentContext _referenceContentContext;
        private readonly TrackChangesParserContext _trackChangesParserContext;
        private readonly DiagramParserContext _diagramParserContext;
        private readonly SignatureLineParserContext _signatureLineParserContext;
        private readonly IllustrationBilingualContentHandler _illustrationBilingualContentHandler;
        private readonly IllustrationParagraphsParserProcessorService _illustrationParagraphsParserService;
        private readonly DiagramParagraphsParserProcessorService _diagramParagraphsParserService;
        private readonly SwitchCurrentInstanceService _switchCurrentInstanceService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly IllustrationHyperlinkProcessorService _illustrationHyperlinkProcessorService;
        private readonly FallbackIllustrationHyperlinkProcessorService _fallbackIllustrationHyperlinkProcessorService;
        private readonly SignatureLineParagraphsParserProcessorService _signatureLineParagraphsParserProcessorService;
        /// <summary>
        /// Markup entities gathered for the current illustration, in arrival order; IndexPosition
        /// values are indices into this list.
        /// </summary>
        private readonly List<Entity> _illustrationContentEntities;
        /// <summary>
        /// Entity ranges, choice ones first and then fallback ones, that
        /// GetIllustrationContentMetadata replaces with paragraph markers. The list is created only
        /// by ProcessIllustrationParagraphs and is consumed as it is read.
        /// </summary>
        private List<IndexPosition> _illustrationContentReplacingIndexPositions;

        /// <summary>
        /// Maps an illustration type's display text to the TagType metadata value; display texts
        /// outside these four keys get no TagType.
        /// </summary>
        private readonly Dictionary<string, string> _tagTypes = new Dictionary<string, string>
            {
                { "picture", "Picture" },
                { "shape", "Shape" },
                { "smartart", "SmartArt" },
                { "group", "Group" }
            };

        public IllustrationParserProcessorService(
            DocxParserProcessingContext docxParserContext,
            EntityScopeContext entityScopeContext,
            IllustrationParserProcessingContext illustrationParserContext,
            ReferenceContentContext referenceContentContext,
            TrackChangesParserContext trackChangesParserContext,
            DiagramParserContext diagramParserContext,
            SignatureLineParserContext signatureLineParserContext,
            IllustrationParagraphsParserProcessorService illustrationParagraphsParserService,
            DiagramParagraphsParserProcessorService diagramParagraphsParserService,
            SwitchCurrentInstanceService switchCurrentInstanceService,
            GarletorFrameworkService garletorFrameworkService,
            IllustrationHyperlinkProcessorService illustrationHyperlinkProcessorService,
            FallbackIllustrationHyperlinkProcessorService fallbackIllustrationHyperlinkProcessorService,
            SignatureLineParagraphsParserProcessorService signatureLineParagraphsParserProcessorService)
        {
            _docxParserContext = docxParserContext;
            _entityScopeContext = entityScopeContext;
            _illustrationParserContext = illustrationParserContext;
            _referenceContentContext = referenceContentContext;
            _trackChangesParserContext = trackChangesParserContext;
            _diagramParserContext = diagramParserContext;
            _signatureLineParserContext = signatureLineParserContext;
            _illustrationParagraphsParserService = illustrationParagraphsParserService;
            _diagramParagraphsParserService = diagramParagraphsParserService;
            _switchCurrentInstanceService = switchCurrentInstanceService;
            _garletorFrameworkService = garletorFrameworkService;
            _illustrationHyperlinkProcessorService = illustrationHyperlinkProcessorService;
            _fallbackIllustrationHyperlinkProcessorService = fallbackIllustrationHyperlinkProcessorService;
            _signatureLineParagraphsParserProcessorService = signatureLineParagraphsParserProcessorService;
            // This handler receives bilingual content while an illustration is open; it shares the
            // illustration and diagram contexts with this service.
            _illustrationBilingualContentHandler = new IllustrationBilingualContentHandler(_illustrationParserContext, diagramParserContext);
            _illustrationContentEntities = new List<Entity>();
            // The nesting counter lives on the shared context, so each new service starts it from
            // zero.
            _illustrationParserContext.IllustrationsOpened = 0;
        }

        /// <summary>
        /// Called at each illustration start tag. Only an old-type illustration with an entity gets
        /// a property, built from the entity's id, name and alt attributes plus any fallback
        /// hyperlink. All later steps run even when no property is added.
        /// </summary>
        public virtual void StartTagIllustrationOperations(IllustrationType illustrationType, Entity entity = null)
        {
            if (entity != null && illustrationType.IsOldType())
            {
                var property = new IllustrationProperty
                {
                    Id = entity.GetAttributeValue("id"),
                    Name = entity.GetAttributeValue("name"),
                    Alt = entity.GetAttributeValue("alt"),
                    FallbackHyperlinkProperty = _fallbackIllustrationHyperlinkProcessorService.ExtractFallbackProperty(entity)
                };
                // The id is recorded as a fallback id before the property is added;
                // DisplayIllustrationProperties later assigns fallback ids by index to properties
                // that lack one.
                _illustrationParserContext.SetFallbackId(property.Id);
                _illustrationParserContext.AddIllustrationProperty(property);
            }

            _illustrationParserContext.SetIllustrationPropertyType(illustrationType);
            _illustrationParserContext.IllustrationsOpened++;

            // Subscription happens when the first property exists. RegisterToReferenceContent
            // removes the handler before adding it, so repeated calls leave a single subscription.
            if (_illustrationParserContext.IllustrationProperties.Count() == 1)
            {
                RegisterToReferenceContent();
            }

            // Nested illustrations only raise the counter. State saving and the handler switch
            // happen once, for the outermost one (count 1).
            if (_illustrationParserContext.IllustrationsOpened != 1)
            {
                return;
            }

            // When an alternate-content fallback has already been found, no state is pushed here.
            // CreateIllustrationPlaceholder still pops both states.
            if (!_illustrationParserContext.AlternateContentFallbackFound)
            {
                _docxParserContext.PushState();
                _trackChangesParserContext.PushState();
            }

            _switchCurrentInstanceService.SwitchCurrentInstance<IBilingualContentHandler>(_illustrationBilingualContentHandler);
        }

        /// <summary>
        /// Once the context reports zero open illustrations, content goes back to the previous
        /// bilingual handler. An illustration counts as found only when it closes outside an
        /// mc:Choice scope.
        /// </summary>
        public virtual void EndTagIllustrationOperations()
        {
            _illustrationParserContext.LeaveIllustration();

            if (_illustrationParserContext.IllustrationsOpened != 0)
            {
                return;
            }

            _switchCurrentInstanceService.SwitchBackToPreviousInstance<IBilingualContentHandler>();

            if (IsNotInsideAlternateContentChoice())
            {
                _illustrationParserContext.SetIllustrationFound(true);
            }
        }

        /// <summary>
        /// The placeholder is built first, while the buffered entities and first property are
        /// intact. Both parser states are then restored, so the illustration's paragraphs and then
        /// the placeholder are added to the restored container.
        /// </summary>
        public virtual void CreateIllustrationPlaceholder()
        {
            var placeholder = IllustrationPlaceholder();
            _docxParserContext.PopState();
            _trackChangesParserContext.PopState();
            DisplayIllustrationProperties();
            _docxParserContext.AddElementInCurrentContainer(placeholder);
        }

        /// <summary>
        /// Builds a placeholder for a picture or diagram nested inside an illustration from the
        /// last property. TagType is skipped here because
        /// SetMetadataForPictureOrDiagramInsidePlaceholder sets it. Diagram placeholders are also
        /// stored on the diagram context.
        /// </summary>
        public virtual void CreatePictureOrDiagramInsideIllustrationPlaceholder()
        {
            var illustrationProperty = _illustrationParserContext.LastIllustrationProperty;
            var placeholder = CreateIllustrationPlaceholder(illustrationProperty, false);
            SetMetadataForPictureOrDiagramInsidePlaceholder(placeholder, illustrationProperty);
            _docxParserContext.AddElementInCurrentContainer(placeholder);
            if (illustrationProperty.IllustrationType == IllustrationType.Diagram)
            {
                _diagramParserContext.StoreDiagramPlaceholder(placeholder);
            }
        }

        /// <summary>
        /// Unsubscribes from reference content and clears the context and entity buffer, so the
        /// next illustration starts empty. The replacement ranges are left as they are and are
        /// rebuilt by ProcessIllustrationParagraphs.
        /// </summary>
        public virtual void ResetRunIllustrationProperties()
        {
            _referenceContentContext.ReferenceContentProcessed -= ProcessedReferenceContent;
            _illustrationParserContext.ClearContext();
            _illustrationContentEntities.Clear();
        }

        /// <summary>
        /// Collects the entity ranges of paragraph units tagged as choice content, then those
        /// tagged as fallback content, into a fresh list.
        /// </summary>
        public virtual void ProcessIllustrationParagraphs()
        {
            var choiceParagraphUnits = ParagraphsForUnitSourceMetadata("ChoiceContent");
            var fallbackParagraphUnits = ParagraphsForUnitSourceMetadata("FallbackContent");
            _illustrationContentReplacingIndexPositions = new List<IndexPosition>();
            var choiceIllustrationIndexPositions = GetIndexPositions(choiceParagraphUnits);
            _illustrationContentReplacingIndexPositions.AddRange(choiceIllustrationIndexPositions);
            var fallbackIllustrationIndexPositions = GetIndexPositions(fallbackParagraphUnits);
            _illustrationContentReplacingIndexPositions.AddRange(fallbackIllustrationIndexPositions);
        }

        /// <summary>
        /// True when no enclosing mc:Choice scope is found.
        /// </summary>
        private bool IsNotInsideAlternateContentChoice()
        {
            return _entityScopeContext.PreviousScope("mc:Choice") == null;
        }

        /// <summary>
        /// Wraps the first property's placeholder with the rebuilt illustration markup as
        /// IllustrationPlaceholderContent metadata.
        /// </summary>
        private IPlaceholderTag IllustrationPlaceholder()
        {
            var illustrationProperty = _illustrationParserContext.FirstIllustrationProperty;
            var placeholder = CreateIllustrationPlaceholder(illustrationProperty);
            var illustrationContent = GetIllustrationContentMetadata();
            placeholder.Properties.SetMetaData("IllustrationPlaceholderContent", illustrationContent);

            return placeholder;
        }

        /// <summary>
        /// The placeholder's display text is the type's display name. For example, display text
        /// "picture" gives TagType "Picture"; other display texts get no TagType.
        /// </summary>
        private IPlaceholderTag CreateIllustrationPlaceholder(IllustrationProperty illustrationProperty, bool setTagType = true)
        {
            var placeholderContent = _illustrationParserContext.GetIllustrationPlaceholderTagContentDisplay(illustrationProperty);
            var placeholder = _garletorFrameworkService.CreatePlaceholder(placeholderContent);
            var displayText = illustrationProperty.IllustrationType.IllustrationTypeDisplay();
            placeholder.Properties.DisplayText = displayText;
            if (setTagType && _tagTypes.ContainsKey(displayText))
            {
                var tagType = _tagTypes[displayText];
                placeholder.Properties.SetMetaData("TagType", tagType);
            }

            return placeholder;
        }

        /// <summary>
        /// Removing before adding keeps the handler from being subscribed twice when this runs for
        /// several illustrations.
        /// </summary>
        private void RegisterToReferenceContent()
        {
            _referenceContentContext.ReferenceContentProcessed -= ProcessedReferenceContent;
            _referenceContentContext.ReferenceContentProcessed += ProcessedReferenceContent;
        }

        /// <summary>
        /// Content with null entities is ignored. For a picture or diagram inside an illustration,
        /// the concatenated tag content of these entities replaces the last property's metadata, so
        /// the latest event wins. Otherwise the entities are appended to the illustration buffer.
        /// </summary>
        private void ProcessedReferenceContent(ReferenceContent referenceContent)
        {
            var referenceContentEntities = referenceContent.Entities;
            if (referenceContentEntities == null)
            {
                return;
            }
            if (_illustrationParserContext.PictureOrDiagramInsideIllustrationFound)
            {
                var illustrationProperty = _illustrationParserContext.LastIllustrationProperty;
                illustrationProperty.PictureOrDiagramInsideMetadata = string.Empty;
                var strBuilder = new StringBuilder();
                foreach (var entity in referenceContentEntities)
                {
                    strBuilder.Append(entity.ToTagContent());
                }

                illustrationProperty.PictureOrDiagramInsideMetadata = strBuilder.ToString();
            }
            else
            {
                _illustrationContentEntities.AddRange(referenceContentEntities);
            }
        }

        /// <summary>
        /// Returns paragraph units whose ParagraphUnitSourceKey metadata equals the given source.
        /// </summary>
        private IEnumerable<IParagraphUnit> ParagraphsForUnitSourceMetadata(string paragraphUnitSource)
        {
            return _illustrationParserContext.GetParagraphsForMetadata("ParagraphUnitSourceKey", paragraphUnitSource);
        }

        /// <summary>
        /// Only units with both StartsAt and EndsAt metadata yield a range. The id is the unit's
        /// own id for choice content and its ChoicePropertyIdKey metadata for fallback content, so
        /// a fallback range points at its choice paragraph; any other source keeps the empty Guid.
        /// </summary>
        private IEnumerable<IndexPosition> GetIndexPositions(IEnumerable<IParagraphUnit> paragraphUnits)
        {
            var indexPositions = new List<IndexPosition>();
            foreach (var paragraphUnit in paragraphUnits)
            {
                if (paragraphUnit.DefaultContextContainsMetadata("StartsAt") &&
                    paragraphUnit.DefaultContextContainsMetadata("EndsAt"))
                {
                    var startAt = Convert.ToInt32(paragraphUnit.GetDefaultContextMetadata("StartsAt"));
                    var endAt = Convert.ToInt32(paragraphUnit.GetDefaultContextMetadata("EndsAt"));
                    var unitSource = paragraphUnit.GetDefaultContextMetadata("ParagraphUnitSourceKey");
                    var paragraphUnitId = new Guid();
                    if (unitSource == "ChoiceContent")
                    {
                        paragraphUnitId = new Guid(paragraphUnit.Properties.ParagraphUnitId.Id);
                    }
                    if (unitSource == "FallbackContent")
                    {
                        paragraphUnitId = new Guid(paragraphUnit.GetDefaultContextMetadata("ChoicePropertyIdKey"));
                    }
                    var indexPosition = GetIndexPosition(startAt, endAt, paragraphUnitId);

                    // If a position is not in the buffer, the tracked entities are appended and
                    // the lookup retried. If it still fails, exactly that many entities are
                    // removed from the end, so only a successful retry leaves them in the buffer.
                    if (!IsIndexPositionValid(indexPosition))
                    {
                        RequestEntities();
                        indexPosition = GetIndexPosition(startAt, endAt, paragraphUnitId);

                        if (!IsIndexPositionValid(indexPosition))
                        {
                            RollbackRequest();
                        }
                    }

                    // Units whose positions still cannot be resolved are dropped.
                    if (IsIndexPositionValid(indexPosition))
                    {
                        indexPositions.Add(indexPosition);
                    }
                }
            }
            return indexPositions;
        }

        /// <summary>
        /// Maps document positions to buffer indices with the first matching entity; an unmatched
        /// position gives -1.
        /// </summary>
        private IndexPosition GetIndexPosition(int startsAt, int endsAt, Guid paragraphUnitId)
        {
            return new IndexPosition
                {
                    StartPosition = _illustrationContentEntities.FindIndex(e => e.Position == startsAt),
                    EndPosition = _illustrationContentEntities.FindIndex(e => e.Position == endsAt),
                    ParagraphUnitId = paragraphUnitId
                };
        }

        /// <summary>
        /// Appends the reference context's tracked entities to the buffer.
        /// </summary>
        private void RequestEntities()
        {
            _illustrationContentEntities.AddRange(_referenceContentContext.TrackedEntities);
        }

        /// <summary>
        /// Removes as many entities from the end as there are tracked entities, undoing
        /// RequestEntities only if the tracked list has not changed in between.
        /// </summary>
        private void RollbackRequest()
        {
            _illustrationContentEntities.RemoveRange(_illustrationContentEntities.Count - _referenceContentContext.TrackedEntities.Count, _referenceContentContext.TrackedEntities.Count);
        }

        /// <summary>
        /// A range is usable only when both ends were found in the buffer.
        /// </summary>
        private bool IsIndexPositionValid(IndexPosition indexPosition)
        {
            if (indexPosition.StartPosition == -1 || indexPosition.EndPosition == -1)
            {
                return false;
            }

            return true;
        }

        private string GetIllustrationContentMetadata()
        {
            var alternateContentMetadataBuilder = new StringBuilder();

            // With no replaced ranges, the entities are written out whole. When nothing was
            // collected through the reference-content event, the tracked entities are used
            // instead. Either way they are wrapped in run tags unless they already start or end
            // with a run.
            if (_illustrationContentReplacingIndexPositions.Count == 0)
            {
                if (_illustrationContentEntities.Count == 0)
                {
                    RequestEntities();
                }
                AddRunStartTag(alternateContentMetadataBuilder);
                foreach (var alternateContentEntity in _illustrationContentEntities)
                {
                    alternateContentMetadataBuilder.Append(alternateContentEntity.ToTagContent());
                }
                AddRunEndTag(alternateContentMetadataBuilder);

                return alternateContentMetadataBuilder.ToString();
            }

            // A buffer that opens mc:AlternateContent but never closes it gets the tracked
            // entities appended before ranges are replaced.
            if (_illustrationContentEntities.Any(x => x.Name == "mc:AlternateContent" && x.EntityType == EntityType.StartTag) &&
                !_illustrationContentEntities.Any(x => x.Name == "mc:AlternateContent" && x.EntityType == EntityType.EndTag))
            {
                RequestEntities();
            }

            var startIndex = _illustrationContentReplacingIndexPositions[0].StartPosition;
            var endIndex = _illustrationContentReplacingIndexPositions[0].EndPosition;
            var paragraphUnitId = _illustrationContentReplacingIndexPositions[0].ParagraphUnitId;
            var firstEntity = _illustrationContentEntities.FirstOrDefault();

            // An opening run tag is prepended unless the first entity is named w:r; the closing
            // run tag is appended after the loop in every case.
            if (firstEntity != null && firstEntity.Name != "w:r")
            {
                alternateContentMetadataBuilder.Append(string.Format("<{0}>", "w:r"));
            }
            // Ranges are consumed in list order. With range 2..5, entities 0 to 2 are written, 3
            // to 5 are skipped by AppendContent, then the marker and entity 5 are written, and the
            // next range becomes current. A range ending before the current index is never
            // reached.
            for (int i = 0; i < _illustrationContentEntities.Count; i++)
            {
                var alternateContentEntity = _illustrationContentEntities[i];
                AppendContent(i, startIndex, endIndex, alternateContentMetadataBuilder, alternateContentEntity);

                if (i != endIndex)
                {
                    continue;
                }

                alternateContentMetadataBuilder.Append(string.Format("<IllustrationContentParagraph id=\"{0}\"/>", paragraphUnitId));
                alternateContentMetadataBuilder.Append(alternateContentEntity.ToTagContent());
                // Removing the handled range makes index 0 the next one, so the list is empty
                // after a full pass.
                _illustrationContentReplacingIndexPositions.RemoveAt(0);

                if (_illustrationContentReplacingIndexPositions.Count == 0)
                {
                    continue;
                }

                startIndex = _illustrationContentReplacingIndexPositions[0].StartPosition;
                endIndex = _illustrationContentReplacingIndexPositions[0].EndPosition;
                paragraphUnitId = _illustrationContentReplacingIndexPositions[0].ParagraphUnitId;
            }

            // Tracked entities are cleared once the markup is built, so later requests do not pick
            // them up again.
            _referenceContentContext.ClearTrackedEntities();
            alternateContentMetadataBuilder.Append(string.Format("</{0}>", "w:r"));

            return alternateContentMetadataBuilder.ToString();
        }

        /// <summary>
        /// Writes an entity unless it lies after the range start and at or before its end. The
        /// start entity stays, and the end entity is written by the caller after the marker.
        /// </summary>
        protected virtual void AppendContent(int i, int startIndex, int endIndex, StringBuilder alternateContentMetadataBuilder, Entity alternateContentEntity)
        {
            if (i <= startIndex || i > endIndex)
            {
                alternateContentMetadataBuilder.Append(alternateContentEntity.ToTagContent());
            }
        }

        /// <summary>
        /// For each property in order, a missing fallback id is filled from the fallback id
        /// recorded at the same index. Diagrams go to the diagram paragraph service and all other
        /// types to the illustration paragraph service. Shape2007 properties also get
        /// signature-line handling, and every property goes through hyperlink processing.
        /// </summary>
        private void DisplayIllustrationProperties()
        {
            for (int i = 0; i < _illustrationParserContext.IllustrationProperties.Count(); i++)
            {
                var illustrationProperty = _illustrationParserContext.IllustrationProperties.ElementAt(i);
                if (illustrationProperty.FallbackId == null)
                {
                    illustrationProperty.FallbackId = _illustrationParserContext.FallbackIllustrationIdAt(i);
                }

                if (illustrationProperty.IllustrationType == IllustrationType.Diagram)
                {
                    _diagramParagraphsParserService.CreateDiagramParagraphsAndAddToDocxParserContext(illustrationProperty);
                }
                else
                {
                    _illustrationParagraphsParserService.CreateIllustrationParagraphsAndAddToDocxParserContext(illustrationProperty);
                }

                if (illustrationProperty.IllustrationType == IllustrationType.Shape2007)
                {
                    ProcessSignatureLine(illustrationProperty);
                }

                ProcessHyperlinks(illustrationProperty);
            }
        }

        /// <summary>
        /// Signature lines are looked up by the illustration id and removed after their paragraphs
        /// are created, so each is emitted once.
        /// </summary>
        private void ProcessSignatureLine(IllustrationProperty illustrationProperty)
        {
            var signatureLineProperty = _signatureLineParserContext.GetSignatureLineProperty(illustrationProperty.Id);
            if (signatureLineProperty == null)
            {
                return;
            }

            _signatureLineParagraphsParserProcessorService.CreateSignatureLineParagraphsAndAddToDocxParserContext(signatureLineProperty);
            _signatureLineParserContext.RemoveSignatureLineProperty(signatureLineProperty);
        }

        /// <summary>
        /// Fallback hyperlinks are always processed; the regular hyperlink only when hyperlink
        /// metadata exists.
        /// </summary>
        private void ProcessHyperlinks(IllustrationProperty illustrationProperty)
        {
            _fallbackIllustrationHyperlinkProcessorService.ProcessHyperlinks(illustrationProperty);
            if (illustrationProperty.HyperlinkMetadata != null)
            {
                _illustrationHyperlinkProcessorService.ProcessHyperlink(illustrationProperty);
            }
        }

        /// <summary>
        /// Diagrams also carry their data-model file and id. TagType is "Picture" for pictures and
        /// "SmartArt" for every other type here.
        /// </summary>
        private void SetMetadataForPictureOrDiagramInsidePlaceholder(IPlaceholderTag placeholder, IllustrationProperty illustrationProperty)
        {
            var properties = placeholder.Properties;
            if (illustrationProperty.IllustrationType == IllustrationType.Diagram)
            {
                var diagramFile = _diagramParserContext.DiagramRelationship.DataModel;
                properties.SetMetaData("DiagramDataModelFile", diagramFile);
                properties.SetMetaData("DiagramId", illustrationProperty.Id);
            }
            properties.SetMetaData("IllustrationPlaceholderContent", illustrationProperty.PictureOrDiagramInsideMetadata);
            properties.SetMetaData("PictureOrDiagramInsideIllustration", true.ToString());
            properties.SetMetaData("TagType", illustrationProperty.IllustrationType.Equals(IllustrationType.Picture) ? "Picture" : "SmartArt");
        }

        /// <summary>
        /// Adds an opening run tag unless the buffer already begins with a w:r start tag.
        /// </summary>
        private void AddRunStartTag(StringBuilder alternateContentMetadataBuilder)
        {
            if (!ContainsRunStartTag())
            {
                alternateContentMetadataBuilder.Append(string.Format("<{0}>", "w:r"));
            }
        }

        /// <summary>
        /// Adds a closing run tag unless the buffer already ends with a w:r end tag.
        /// </summary>
        private void AddRunEndTag(StringBuilder alternateContentMetadataBuilder)
        {
            if (!ContainsRunEndTag())
            {
                alternateContentMetadataBuilder.Append(string.Format("</{0}>", "w:r"));
            }
        }

        private bool ContainsRunStartTag()
        {
            var entity = _illustrationContentEntities.FirstOrDefault();
            return entity != null && entity.Name == "w:r" && entity.EntityType == EntityType.StartTag;
        }

        private bool ContainsRunEndTag()
        {
            var entity = _illustrationContentEntities.LastOrDefault();
            return entity != null && entity.Name == "w:r" && entity.EntityType == EntityType.EndTag;
        }

        /// <summary>
        /// Indices into the entity buffer, -1 when unresolved, plus the paragraph unit id written
        /// into the replacing marker.
        /// </summary>
        private class IndexPosition
        {
            public int StartPosition { get; set; }
            public int EndPosition { get; set; }
            public Guid ParagraphUnitId { get; set; }
        }
    }
}
