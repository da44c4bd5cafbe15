/*
 * Carries translated illustration texts back into the target markup in two phases.
 * RecreateIllustrationsProperties first rebuilds IllustrationProperty records from translated
 * paragraph units: alternative texts, hyperlink targets and hyperlink tooltips, each keyed by
 * illustration id plus a fallback id. The Process methods then rewrite entity attributes from
 * those records as tags are written. ProcessEntity remembers the last id it read, and
 * ProcessHyperlinkOnClickEntity uses that id, so a click-hyperlink entity takes the id of the
 * entity processed just before it. ProcessOldEntity rewrites alt, href and title, with its own alt
 * rule inside fallback content.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class IllustrationPropertiesWriterProcessorService
    {
        private readonly IllustrationWriterContext _illustrationWriterContext;
        private readonly HyperlinkWriterProcessingContext _hyperlinkWriterProcessingContext;
        private readonly HyperlinkUriExtractorService _hyperlinkUriExtractorService;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;
        /// <summary>
        /// Holds the id read by the most recent ProcessEntity call, and null when that entity had
        /// none. It is the only link between ProcessEntity and ProcessHyperlinkOnClickEntity.
        /// </summary>
        private string _lastProcessedIdAttributeValue;

        public IllustrationPropertiesWriterProcessorService(
            IllustrationWriterContext illustrationWriterContext,
            HyperlinkWriterProcessingContext hyperlinkWriterProcessingContext,
            HyperlinkUriExtractorService hyperlinkUriExtractorService,
            ParagraphTextConversionService paragraphTextConversionService)
        {
            _illustrationWriterContext = illustrationWriterContext;
            _hyperlinkWriterProcessingContext = hyperlinkWriterProcessingContext;
            _hyperlinkUriExtractorService = hyperlinkUriExtractorService;
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        public virtual void RecreateIllustrationsProperties()
        {
            // The Process methods only look records up and leave an entity unchanged when none is
            // found, so these passes have to run before any tag is processed.
            RecreateAlternativeIllustrationsProperties();
            RecreateHyperlinkIllustrationProperties();
            RecreateHyperlinkTooltipIllustrationProperties();
        }

        private void RecreateAlternativeIllustrationsProperties()
        {
            List<IParagraphUnit> elementParagraphUnits = _illustrationWriterContext.GetParagraphUnits();
            foreach (IParagraphUnit elementParagraphUnit in elementParagraphUnits)
            {
                string attribute = elementParagraphUnit.GetDefaultContextMetadata("AlternativeProperty");
                string illustrationId = elementParagraphUnit.GetDefaultContextMetadata("IllustrationPropertyId");
                string fallbackId = elementParagraphUnit.GetDefaultContextMetadata("IllustrationPropertyFallbackId");

                // Units lacking the property name or the illustration id are skipped. A missing
                // fallback id is passed on as null.
                if (attribute == null || illustrationId == null)
                {
                    continue;
                }

                IllustrationProperty currentIllustrationProperty =
                                    _illustrationWriterContext.GetOrCreateCurrentIllustrationProperty(illustrationId, fallbackId);

                // Parsing is case-sensitive, so "Alt" matches but "alt" does not, and that unit is
                // skipped. The record lookup above still runs for such units.
                if (!IllustrationPropertyType.TryParse(attribute, false, out IllustrationPropertyType currentIllustrationPropertyType))
                {
                    continue;
                }

                string illustrationValue = _paragraphTextConversionService.BackwardEntityConversionInAttributes(elementParagraphUnit);

                switch (currentIllustrationPropertyType)
                {
                    case IllustrationPropertyType.Alt:
                        currentIllustrationProperty.Alt = illustrationValue;
                        break;

                    case IllustrationPropertyType.Title:
                        currentIllustrationProperty.Title = illustrationValue;
                        break;

                    case IllustrationPropertyType.Description:
                        currentIllustrationProperty.Description = illustrationValue;
                        break;

                    // Diagram titles and descriptions share the Title and Description fields with
                    // ordinary illustrations, so both are written back through the same title and
                    // descr attributes.
                    case IllustrationPropertyType.DiagramTitle:
                        currentIllustrationProperty.Title = illustrationValue;
                        break;

                    case IllustrationPropertyType.DiagramDescription:
                        currentIllustrationProperty.Description = illustrationValue;
                        break;
                }
            }
        }

        private void RecreateHyperlinkIllustrationProperties()
        {
            Dictionary<string, List<IParagraphUnit>
                        > paragraphUnitsGroupedByIllustrationId = _hyperlinkWriterProcessingContext
                                                                    .GetTargetParagraphUnitsGroupedByIllustrationId();
            foreach (KeyValuePair<string, List<IParagraphUnit>> groupedParagraphUnitKeyValue
                     in paragraphUnitsGroupedByIllustrationId)
            {
                string illustrationId = groupedParagraphUnitKeyValue.Key;
                List<IParagraphUnit> paragraphUnitList = groupedParagraphUnitKeyValue.Value;

                // Only the first unit of the group supplies the fallback id. The whole group goes
                // to ExtractUri to rebuild a single URI.
                string fallbackHyperlinkId = paragraphUnitList[0]
                                             .GetDefaultContextMetadata("IllustrationPropertyFallbackId");
                IllustrationProperty currentIllustrationProperty =
                                    _illustrationWriterContext.GetOrCreateCurrentIllustrationProperty(illustrationId,
                                                                                                      fallbackHyperlinkId);

                string hyperlink = _hyperlinkUriExtractorService.ExtractUri(paragraphUnitList);

                // The rebuilt URI is later written to href by SetFallbackHyperlinkAttributes
                // during ProcessOldEntity.
                currentIllustrationProperty.FallbackHyperlinkProperty.Href = hyperlink;
            }
        }

        private void RecreateHyperlinkTooltipIllustrationProperties()
        {
            Dictionary<string, List<IParagraphUnit>> tooltipParagraphUnitsGroupedByIllustrationId =
                        _hyperlinkWriterProcessingContext.GetTooltipParagraphUnitsGroupedByIllustrationId();
            foreach (KeyValuePair<string, List<IParagraphUnit>> groupedParagraphUnitKeyValue in
                     tooltipParagraphUnitsGroupedByIllustrationId)
            {
                string illustrationId = groupedParagraphUnitKeyValue.Key;
                // Only the first tooltip unit of each group is used, and any further units are
                // ignored.
                IParagraphUnit tooltipParagraphUnit = groupedParagraphUnitKeyValue.Value.FirstOrDefault();

                string fallbackId = tooltipParagraphUnit
                                    .GetDefaultContextMetadata("IllustrationPropertyFallbackId");
                if (tooltipParagraphUnit == null)
                {
                    continue;
                }

                IllustrationProperty currentIllustrationProperty = _illustrationWriterContext
                                                                   .GetOrCreateCurrentIllustrationProperty(illustrationId, fallbackId);
                string tooltipValue =
                            _paragraphTextConversionService.BackwardEntityConversionInAttributes(tooltipParagraphUnit);
                // The tooltip is stored as the fallback hyperlink's Title. That value feeds the
                // tooltip attribute in ProcessHyperlinkOnClickEntity and the title attribute in
                // SetFallbackHyperlinkAttributes.
                currentIllustrationProperty.FallbackHyperlinkProperty.Title = tooltipValue;
            }
        }

        public virtual string ProcessEntity(Entity entity)
        {
            // The field is assigned before the null check, so every call overwrites it, with null
            // when the entity has no id.
            _lastProcessedIdAttributeValue = entity.GetAttributeValue("id");
            if (_lastProcessedIdAttributeValue == null)
            {
                return entity.ToTagContent();
            }

            IllustrationProperty currentIllustrationProperty =
                                _illustrationWriterContext.GetFirstIllustrationPropertyById(_lastProcessedIdAttributeValue);

            if (currentIllustrationProperty == null)
            {
                return entity.ToTagContent();
            }

            SetEntityAttributes(entity, currentIllustrationProperty);
            return entity.ToTagContent();
        }

        /// <summary>
        /// Only attributes already present with non-empty values are replaced. For example, an
        /// entity with title="Chart" and no descr gets only its title replaced, even if the record
        /// has a Description. Record values are passed to SetAttribute without a null check.
        /// </summary>
        private static void SetEntityAttributes(Entity entity, IllustrationProperty currentIllustrationProperty)
        {
            bool hasTitleAttribute = !string.IsNullOrEmpty(
                                     entity.GetAttributeValue("title"));
            bool hasDescriptionAttribute = !string.IsNullOrEmpty(
                                           entity.GetAttributeValue("descr"));

            if (hasTitleAttribute)
            {
                entity.SetAttribute("title",
                                    currentIllustrationProperty.Title);
            }

            if (hasDescriptionAttribute)
            {
                entity.SetAttribute("descr",
                                    currentIllustrationProperty.Description);
            }
        }

        public virtual string ProcessHyperlinkOnClickEntity(Entity entity)
        {
            // Uses the id from the preceding ProcessEntity call rather than any attribute of this
            // entity.
            IllustrationProperty currentIllustrationProperty =
                                _illustrationWriterContext.GetFirstIllustrationPropertyById(_lastProcessedIdAttributeValue);

            if (currentIllustrationProperty == null)
            {
                return entity.ToTagContent();
            }

            bool hasTooltipAttribute =
                        entity.HasAttribute("tooltip");
            string tooltipValue = currentIllustrationProperty.FallbackHyperlinkProperty.Title;
            // The tooltip is replaced only when the entity already has a tooltip attribute and a
            // translated tooltip exists. Otherwise the tag is emitted as is.
            if (hasTooltipAttribute && tooltipValue != null)
            {
                entity.SetAttribute("tooltip", tooltipValue);
            }

            return entity.ToTagContent();
        }

        public string ProcessOldEntity(Entity entity, bool isInsideFallback)
        {
            string entityId = entity.GetAttributeValue("id");
            bool hasAltAttribute = entity.GetAttributeValue("alt") != null;
            bool hasHrefAttribute = entity.GetAttributeValue("href") != null;
            // An entity goes on when it has both id and alt, or when it has href. For example, one
            // with href but no id proceeds, passing a null id to GetExistingIllustrationProperty.
            if (entityId == null || !hasAltAttribute)
            {
                if (!hasHrefAttribute)
                {
                    return entity.ToTagContent();
                }
            }

            IllustrationProperty currentIllustrationProperty =
                                _illustrationWriterContext.GetExistingIllustrationProperty(isInsideFallback, entityId);

            if (currentIllustrationProperty == null)
            {
                return entity.ToTagContent();
            }

            if (isInsideFallback)
            {
                // Inside fallback content with both texts present, they are merged into one alt.
                // Title "Sales" and Description "Q1 chart" give "Title: Sales - Description: Q1
                // chart".
                bool hasTitleAndDescription = currentIllustrationProperty.Title != null && currentIllustrationProperty.Description != null;
                if (hasTitleAndDescription)
                {
                    string combinedAlternative = string.Format("Title: {0} - Description: {1}", currentIllustrationProperty.Title, currentIllustrationProperty.Description);
                    entity.SetAttribute("alt", combinedAlternative);
                }
                else
                {
                    SetOldEntityAttributes(entity, currentIllustrationProperty);
                }
            }
            else
            {
                // Outside fallback content, alt always takes the record's Alt value, without a
                // null check.
                entity.SetAttribute("alt", currentIllustrationProperty.Alt);
            }

            // Href and title are applied in both branches, each only when the record holds a
            // non-null value.
            SetFallbackHyperlinkAttributes(entity, currentIllustrationProperty);
            return entity.ToTagContent();
        }

        /// <summary>
        /// Called only when Title and Description are not both set, so at most one of them is
        /// non-null, and that one becomes alt. When both are null, alt is left unchanged.
        /// </summary>
        private void SetOldEntityAttributes(Entity entity, IllustrationProperty currentIllustrationProperty)
        {
            if (currentIllustrationProperty.Title != null)
            {
                entity.SetAttribute("alt", currentIllustrationProperty.Title);
            }

            if (currentIllustrationProperty.Description != null)
            {
                entity.SetAttribute("alt", currentIllustrationProperty.Description);
            }
        }

        private void SetFallbackHyperlinkAttributes(Entity entity, IllustrationProperty currentIllustrationProperty)
        {
            FallbackIllustrationHyperlinkProperty hyperlinkProperty =
                        currentIllustrationProperty.FallbackHyperlinkProperty;
            if (hyperlinkProperty.Href != null)
            {
                entity.SetAttribute("href", hyperlinkProperty.Href);
            }

            if (hyperlinkProperty.Title != null)
            {
                entity.SetAttribute("title", hyperlinkProperty.Title);
            }
        }
    }
}
