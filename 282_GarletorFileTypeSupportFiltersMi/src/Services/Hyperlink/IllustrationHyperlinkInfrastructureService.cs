/*
 * Builds translatable sub-paragraph units for the hyperlink parts of an illustration: address,
 * mail recipient, mail subject and tooltip, each in a regular and a fallback variant.
 * SetProperties must run first, because every unit is stamped with IllustrationId and FallBackId
 * and its context description is formatted from Name. The interpreter service splits a hyperlink
 * target into build specifications, and the paragraph infrastructure service builds the units.
 * This class adds the illustration metadata and an "AlternativeProperty" marker that tells the
 * variants apart. Finished units are handed on through AddSubparagraphsToDocxParserContext.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Helpers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink
{
    /// <summary>
    /// This class can be used in case a Illustration has hyperlink(s).
    /// </summary>
    internal class IllustrationHyperlinkInfrastructureService
    {
        /// <summary>
        /// Turns a hyperlink target into one build specification per translatable part and builds
        /// hyperlink metadata dictionaries.
        /// </summary>
        private readonly HyperlinkInterpreterService _hyperlinkInterpreterService;
        /// <summary>
        /// Builds the units themselves, supplies the ExtractHyperlinks flag and receives the
        /// finished units for the parser context.
        /// </summary>
        private readonly HyperlinkParagraphInfrastructureService _hyperlinkParagraphInfrastructureService;
        /// <summary>
        /// Used only by SetProperties, and only for diagram points, to limit the name to 50
        /// characters.
        /// </summary>
        private readonly TrimStringToASpecificNumberOfCharactersService _trimStringService;

        /// <summary>
        /// Written into every unit as "IllustrationPropertyId"; if SetProperties has not run yet,
        /// null is passed along.
        /// </summary>
        public string IllustrationId { get; set; }

        /// <summary>
        /// This holds the id to the fallback definition in the mc:AlternateContent.
        /// </summary>
        public string FallBackId { get; set; }

        /// <summary>
        /// Inserted into every context description; for diagram points it holds the trimmed raw
        /// name instead of IllustrationName().
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Reports the paragraph infrastructure service's flag unchanged, so both classes always
        /// agree on whether hyperlinks are extracted.
        /// </summary>
        public virtual bool ExtractHyperlinks
        {
            get
            {
                return _hyperlinkParagraphInfrastructureService.ExtractHyperlinks;
            }
        }

        /// <summary>
        /// Stores the dependencies without null checks, so a null argument only fails when the
        /// member that uses it is first called.
        /// </summary>
        public IllustrationHyperlinkInfrastructureService(HyperlinkInterpreterService hyperlinkInterpreterService, HyperlinkParagraphInfrastructureService hyperlinkParagraphInfrastructureService, TrimStringToASpecificNumberOfCharactersService trimStringService)
        {
            _hyperlinkParagraphInfrastructureService = hyperlinkParagraphInfrastructureService;
            _trimStringService = trimStringService;
            _hyperlinkInterpreterService = hyperlinkInterpreterService;
        }
        
        /// <summary>
        /// Pure pass-through, so units built here reach the parser context the same way as other
        /// hyperlink sub-paragraphs.
        /// </summary>
        public virtual void AddSubparagraphsToDocxParserContext(IEnumerable<IParagraphUnit> hyperlinkParagraphs)
        {
            _hyperlinkParagraphInfrastructureService.AddSubparagraphsToDocxParserContext(hyperlinkParagraphs);
        }

        /// <summary>
        /// The diagram-point flag defaults to false and is passed through unchanged.
        /// </summary>
        public virtual IDictionary<string, string> CreateHyperlinkMetadata(Entity entity, bool isDiagramPointIllustrationProperty = false)
        {
            return _hyperlinkInterpreterService.CreateHyperlinkMetadata(entity, isDiagramPointIllustrationProperty);
        }

        /// <summary>
        /// Fallback variant: builds field-hyperlink units with no relationship id, one per
        /// specification and in the same order; if there are no specifications, the list is empty.
        /// </summary>
        public virtual IEnumerable<IParagraphUnit> CreateFallbackHyperlinkParagraphs(string hyperlinkPropertyHref, IllustrationType? illustrationType)
        {
            var paragraphUnits = new List<IParagraphUnit>();

            var hyperlinkSubParagraphUnitBuildSpecifications = _hyperlinkInterpreterService.DetermineHyperlinkSubParagraphUnitBuildSpecifications(hyperlinkPropertyHref);

            foreach (var specification in hyperlinkSubParagraphUnitBuildSpecifications)
            {
                var hyperlinkType = specification.HyperlinkType;
                // A specification of type MailSubject gets the email-subject wording, and
                // FileHyperlink or ExternalHyperlink get the address wording. Any type outside the
                // five handled cases gets an empty description.
                var hyperlinkContextInformationDescription = ContextInformationDescription(hyperlinkType, illustrationType);
                var paragraphUnit = CreateParagraphForFieldHyperlinkTagAttribute(specification.TagValue, hyperlinkContextInformationDescription, hyperlinkType);
                // The FallbackHyperlink marker separates these units from the ones
                // CreateHyperlinkParagraphs marks as Hyperlink.
                paragraphUnit.SetDefaultContextMetadata("AlternativeProperty", IllustrationPropertyType.FallbackHyperlink.ToString());
                paragraphUnits.Add(paragraphUnit);
            }

            return paragraphUnits;
        }

        /// <summary>
        /// Regular variant: every unit carries hyperlinkId as its relationship id. Otherwise it
        /// splits the target and describes each part exactly like the fallback variant.
        /// </summary>
        public virtual IEnumerable<IParagraphUnit> CreateHyperlinkParagraphs(string hyperlinkTarget, string hyperlinkId, IllustrationType? illustrationType)
        {
            var paragraphUnits = new List<IParagraphUnit>();

            var hyperlinkSubParagraphUnitBuildSpecifications = _hyperlinkInterpreterService.DetermineHyperlinkSubParagraphUnitBuildSpecifications(hyperlinkTarget);

            foreach (var specification in hyperlinkSubParagraphUnitBuildSpecifications)
            {
                var hyperlinkType = specification.HyperlinkType;
                var hyperlinkContextInformationDescription = ContextInformationDescription(hyperlinkType, illustrationType);
                var paragraphUnit = CreateParagraphForHyperlinkTagAttribute(specification.TagValue, hyperlinkContextInformationDescription, hyperlinkId, hyperlinkType);
                paragraphUnit.SetDefaultContextMetadata("AlternativeProperty", IllustrationPropertyType.Hyperlink.ToString());
                paragraphUnits.Add(paragraphUnit);
            }

            return paragraphUnits;
        }

        /// <summary>
        /// Returns null for a null or empty tooltip, so callers must check the result before adding
        /// it to a list.
        /// </summary>
        public virtual IParagraphUnit CreateFallbackHyperlinkTooltipParagraph(string tooltip, IllustrationType? illustrationType)
        {
            if (string.IsNullOrEmpty(tooltip))
            {
                return null;
            }

            var hyperlinkContextInformationDescription = GetHyperlinkTooltipContextInformationDescription(illustrationType);

            var paragraphUnit = CreateParagraphForFieldHyperlinkTagAttribute(tooltip,
                hyperlinkContextInformationDescription, HyperlinkType.TooltipAttribute);

            paragraphUnit.SetDefaultContextMetadata("AlternativeProperty", IllustrationPropertyType.FallbackHyperlinkTooltip.ToString());
            return paragraphUnit;
        }

        /// <summary>
        /// Returns null only when the "tooltip" key is missing; a present but empty value still
        /// becomes a unit, unlike the fallback variant. A null dictionary throws.
        /// </summary>
        public virtual IParagraphUnit CreateHyperlinkTooltipParagraph(IDictionary<string, string> hyperlinkMetadata, string modelId, IllustrationType? illustrationType)
        {
            string tooltip;
            if (!hyperlinkMetadata.TryGetValue("tooltip", out tooltip))
            {
                return null;
            }

            var hyperlinkContextInformationDescription = GetHyperlinkTooltipContextInformationDescription(illustrationType);
            // Tooltips have no relationship of their own, so an empty relationship id is passed.
            var paragraphUnit = CreateParagraphForHyperlinkTagAttribute(tooltip, hyperlinkContextInformationDescription, string.Empty, HyperlinkType.TooltipAttribute);
            // For example, modelId "" gives HyperlinkTooltip, while any non-empty modelId gives
            // DiagramPointHyperlinkTooltip.
            var propertyType = string.IsNullOrEmpty(modelId) ? IllustrationPropertyType.HyperlinkTooltip : IllustrationPropertyType.DiagramPointHyperlinkTooltip;
            // Convert.ToString on an enum yields the member name, the same text ToString produces
            // in the other methods.
            var value = Convert.ToString(propertyType);
            paragraphUnit.SetDefaultContextMetadata("AlternativeProperty", value);

            return paragraphUnit;
        }

        /// <summary>
        /// Picks the resource by illustration type. Group, Group2007 and GroupShape share one
        /// wording, Diagram and DiagramPoint use DrawingML resources, and a null or unlisted type
        /// falls back to the text-box wording.
        /// </summary>
        private string GetHyperlinkTooltipContextInformationDescription(IllustrationType? illustrationType)
        {
            if (illustrationType.HasValue)
            {
                switch (illustrationType.Value)
                {
                    case IllustrationType.Picture:
                        return ContextInformationHelper.FormatDescription(ContextInformationResources.ImageHyperlinkTooltipContextInformation, Name);
                    case IllustrationType.Group:
                    case IllustrationType.Group2007:
                    case IllustrationType.GroupShape:
                        return ContextInformationHelper.FormatDescription(ContextInformationResources.GroupHyperlinkTooltipContextInformation, Name);
                    case IllustrationType.Diagram:
                        return ContextInformationHelper.FormatDescription(DrawingMLResources.DiagramHyperlinkTooltipContextInformation, Name);
                    case IllustrationType.DiagramPoint:
                        return ContextInformationHelper.FormatDescription(DrawingMLResources.DiagramPointHyperlinkTooltipContextInformation, Name);
                }
            }
            return ContextInformationHelper.FormatDescription(ContextInformationResources.TextBoxHyperlinkTooltipContextInformation, Name);
        }

        /// <summary>
        /// Generically sets properties.
        /// </summary>
        public virtual void SetProperties(IllustrationProperty illustrationProperty)
        {
            // Call this once per illustration before creating its units; the values persist across
            // later calls until overwritten.
            IllustrationId = illustrationProperty.Id;
            Name = illustrationProperty.IllustrationName();
            // For a diagram point, the IllustrationName() result is replaced by the raw Name
            // passed through the trim service with a limit of 50.
            if (illustrationProperty.IllustrationType.Equals(IllustrationType.DiagramPoint))
            {
                Name = _trimStringService.ProcessString(illustrationProperty.Name, 50);
            }
            // FallBackId is replaced only by a non-empty value, so an illustration without one
            // keeps the id left by the previous SetProperties call.
            if (!string.IsNullOrEmpty(illustrationProperty.FallbackId))
            {
                FallBackId = illustrationProperty.FallbackId;
            }
        }

        /// <summary>
        /// Builds the fallback (field) form of a unit, then stamps the illustration metadata on it.
        /// </summary>
        private IParagraphUnit CreateParagraphForFieldHyperlinkTagAttribute(string tagValue, string hyperlinkContextInformationDescription, HyperlinkType hyperlinkType)
        {
            var paragraphUnit = _hyperlinkParagraphInfrastructureService.CreateParagraphForFieldHyperlinkTagAttribute(tagValue, hyperlinkContextInformationDescription, hyperlinkType);
            SetIllustrationContextMetadata(paragraphUnit);
            return paragraphUnit;
        }

        /// <summary>
        /// relationshipId is the hyperlink's id for address parts and empty for tooltips.
        /// </summary>
        private IParagraphUnit CreateParagraphForHyperlinkTagAttribute(string tagValue, string hyperlinkContextInformationDescription, string relationshipId,
            HyperlinkType hyperlinkType)
        {
            var paragraphUnit = _hyperlinkParagraphInfrastructureService.CreateSubparagraphUnitForHyperlinkTagAttribute(tagValue, hyperlinkContextInformationDescription, relationshipId, hyperlinkType);
            SetIllustrationContextMetadata(paragraphUnit);
            return paragraphUnit;
        }

        /// <summary>
        /// Three keys are always written; "IllustrationPropertyFallbackId" is added only when
        /// FallBackId is non-empty, so its absence means the illustration had no fallback.
        /// </summary>
        private void SetIllustrationContextMetadata(IParagraphUnit paragraphUnit)
        {
            paragraphUnit.SetDefaultContextMetadata("IllustrationParagraph", bool.TrueString);
            paragraphUnit.SetDefaultContextMetadata("IllustrationPropertyId", IllustrationId);
            paragraphUnit.SetDefaultContextMetadata("IllustrationHyperlinkKey", bool.TrueString);
            if (!string.IsNullOrEmpty(FallBackId))
            {
                paragraphUnit.SetDefaultContextMetadata("IllustrationPropertyFallbackId", FallBackId);
            }
        }

        /// <summary>
        /// MailHyperlink and MailHyperlinkWithSubject both describe the recipient part; a subject
        /// part is only described as such when the type is MailSubject.
        /// </summary>
        private string ContextInformationDescription(HyperlinkType hyperlinkType, IllustrationType? illustrationType)
        {
            switch (hyperlinkType)
            {
                case HyperlinkType.MailHyperlinkWithSubject:
                case HyperlinkType.MailHyperlink:
                    return GetHyperlinkEmailRecipientContextInformationDescription(illustrationType);
                case HyperlinkType.MailSubject:
                    return GetHyperlinkEmailSubjectContextInformationDescription(illustrationType);
                case HyperlinkType.FileHyperlink:
                case HyperlinkType.ExternalHyperlink:
                    return GetHyperlinkAddressContextInformationDescription(illustrationType);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same type-to-resource mapping as the tooltip description, with recipient
        /// wording and the text-box default for null or unlisted types.
        /// </summary>
        private string GetHyperlinkEmailRecipientContextInformationDescription(IllustrationType? illustrationType)
        {
            if (illustrationType.HasValue)
            {
                switch (illustrationType.Value)
                {
                    case IllustrationType.Picture:
                        return ContextInformationHelper.FormatDescription(ContextInformationResources.ImageHyperlinkEmailRecipientContextInformation, Name);
                    case IllustrationType.Group:
                    case IllustrationType.Group2007:
                    case IllustrationType.GroupShape:
                        return ContextInformationHelper.FormatDescription(ContextInformationResources.GroupHyperlinkEmailRecipientContextInformation, Name);
                    case IllustrationType.Diagram:
                        return ContextInformationHelper.FormatDescription(DrawingMLResources.DiagramHyperlinkEmailRecipientContextInformation, Name);
                    case IllustrationType.DiagramPoint:
                        return ContextInformationHelper.FormatDescription(DrawingMLResources.DiagramPointHyperlinkEmailRecipientContextInformation, Name);
                }
            }
            return ContextInformationHelper.FormatDescription(ContextInformationResources.TextBoxHyperlinkEmailRecipientContextInformation, Name);
        }

        /// <summary>
        /// Same mapping again, with subject wording; only reached for MailSubject specifications.
        /// </summary>
        private string GetHyperlinkEmailSubjectContextInformationDescription(IllustrationType? illustrationType)
        {
            if (illustrationType.HasValue)
            {
                switch (illustrationType.Value)
                {
                    case IllustrationType.Picture:
                        return ContextInformationHelper.FormatDescription(ContextInformationResources.ImageHyperlinkEmailSubjectContextInformation, Name);
                    case IllustrationType.Group:
                    case IllustrationType.Group2007:
                    case IllustrationType.GroupShape:
                        return ContextInformationHelper.FormatDescription(ContextInformationResources.GroupHyperlinkEmailSubjectContextInformation, Name);
                    case IllustrationType.Diagram:
                        return ContextInformationHelper.FormatDescription(DrawingMLResources.DiagramHyperlinkEmailSubjectContextInformation, Name);
                    case IllustrationType.DiagramPoint:
                        return ContextInformationHelper.FormatDescription(DrawingMLResources.DiagramPointHyperlinkEmailSubjectContextInformation, Name);
                }
            }
            return ContextInformationHelper.FormatDescription(ContextInformationResources.TextBoxHyperlinkEmailSubjectContextInformation, Name);
        }

        /// <summary>
        /// Same mapping again, with address wording, shared by file and external hyperlinks.
        /// </summary>
        private string GetHyperlinkAddressContextInformationDescription(IllustrationType? illustrationType)
        {
            if (illustrationType.HasValue)
            {
                switch (illustrationType.Value)
                {
                    case IllustrationType.Picture:
                        return ContextInformationHelper.FormatDescription(ContextInformationResources.ImageHyperlinkAddressContextInformation, Name);
                    case IllustrationType.Group:
                    case IllustrationType.Group2007:
                    case IllustrationType.GroupShape:
                        return ContextInformationHelper.FormatDescription(ContextInformationResources.GroupHyperlinkAddressContextInformation, Name);
                    case IllustrationType.Diagram:
                        return ContextInformationHelper.FormatDescription(DrawingMLResources.DiagramHyperlinkAddressContextInformation, Name);
                    case IllustrationType.DiagramPoint:
                        return ContextInformationHelper.FormatDescription(DrawingMLResources.DiagramPointHyperlinkAddressContextInformation, Name);
                }
            }
            return ContextInformationHelper.FormatDescription(ContextInformationResources.TextBoxHyperlinkAddressContextInformation, Name);
        }
    }
}
