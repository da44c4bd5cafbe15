/*
 * Turns the result of matching a parser rule against the current XML element into context
 * information and pushes it onto the parser context. PrepareContextDataForCurrentElement first
 * checks three sources: configured context items, a minimum or maximum length, and a SID value for
 * the node. If none of them applies, nothing is pushed. Otherwise CreateContextCollection builds
 * one collection from the framework service, adding the length entry first, then one entry per
 * configured item in order, then the SID entry last. The SID lookup runs once for the check and
 * again when the entry is built.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Sid;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Resources;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services {
    public class RuleContextInfoToParagraphUnitContextInfoConverter {
        private readonly XmlParserContext _xmlParserContext;
        private readonly SidContext _sidContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public RuleContextInfoToParagraphUnitContextInfoConverter(XmlParserContext xmlParserContext, SidContext sidContext,
            IGarletorFrameworkService garletorFrameworkService) {
            _xmlParserContext = xmlParserContext;
            _sidContext = sidContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public void PrepareContextDataForCurrentElement(ParserRuleMatchResult parserRuleMatchResult) {
            XmlContextProperties xmlContextProperties = parserRuleMatchResult.XmlContextProperties;
            XmlAdvancedTagProperties advancedTagProperties = parserRuleMatchResult.AdvancedTagProperties;
            INodeIdentifier nodeIdentifier = parserRuleMatchResult.NodeIdentifier;

            // Skipping elements with no context data keeps the parser context stack free of empty
            // entries.
            if (!IsNecessaryToCreateContextInformation(nodeIdentifier, xmlContextProperties, advancedTagProperties)) {
                return;
            }

            NodeContextInformation nodeContextInformation = new NodeContextInformation() {
                NodeIdentifier = nodeIdentifier,
                ContextProperties = CreateContextCollection(nodeIdentifier, xmlContextProperties, advancedTagProperties),
                InheritContextFromParent = xmlContextProperties.InheritContextFromParent
            };

            _xmlParserContext.Push(nodeContextInformation);
        }

        private bool IsNecessaryToCreateContextInformation(INodeIdentifier nodeId, XmlContextProperties xmlContextProperties,
            XmlAdvancedTagProperties advancedTagProperties) {
            // The checks short-circuit in order, so the SID lookup only runs when there are no
            // context items and no length values.
            return HasContextProperties(xmlContextProperties) || HasLengthRestriction(advancedTagProperties) || HasSid(nodeId);
        }

        private bool HasContextProperties(XmlContextProperties xmlContextProperties) {
            return (xmlContextProperties != null) && xmlContextProperties.Items.Any();
        }

        private bool HasLengthRestriction(XmlAdvancedTagProperties advancedTagProperties) {
            // Only the configured MinimumLength and MaximumLength strings are tested here. An
            // element whose length comes only from an XPath result, with both configured strings
            // empty, counts as having no restriction.
            return (advancedTagProperties != null) &&
                   (!string.IsNullOrEmpty(advancedTagProperties.MinimumLength) || !string.IsNullOrEmpty(advancedTagProperties.MaximumLength));
        }

        private bool HasSid(INodeIdentifier nodeId) {
            string sid;
            return _sidContext.TryGetSidValue(nodeId, out sid);
        }

        private IContextProperties CreateContextCollection(INodeIdentifier nodeId,
            XmlContextProperties xmlContextProperties,
            XmlAdvancedTagProperties advancedTagProperties) {
            IContextProperties contextProperties = _garletorFrameworkService.CreateContextProperties();

            // CreateLengthContextInfo can return null when neither value is a valid positive
            // length or the pair is inconsistent; in that case no length entry is added.
            if (HasLengthRestriction(advancedTagProperties)) {
                IContextInfo lengthContextInfo = CreateLengthContextInfo(advancedTagProperties);

                if (lengthContextInfo != null) {
                    contextProperties.Contexts.Add(lengthContextInfo);
                }
            }

            if (HasContextProperties(xmlContextProperties)) {
                // An index loop is used because SetStructureInfo compares each item's position
                // against StructureContextIndex.
                for (int i = 0; i < xmlContextProperties.Items.Count; i++) {
                    var xmlContextInfo = xmlContextProperties.Items[i];
                    String contextType = xmlContextInfo.GetContextType();
                    IContextInfo contextInfo = _garletorFrameworkService.CreateContextInfo(contextType);

                    // Only the item whose position equals StructureContextIndex becomes the
                    // structure info. If that index matches no item, StructureInfo is left as the
                    // service created it.
                    SetStructureInfo(xmlContextProperties, i, contextProperties, contextInfo);
                    contextInfo.DefaultFormatting = FormattingInflator.InflateFormatting(xmlContextInfo.Formatting);
                    SetContextPurpose(contextInfo, xmlContextInfo);

                    // Standard contexts keep the values the framework gave them. Only custom ones
                    // get display code, name, colour and description copied from the settings.
                    if (!xmlContextInfo.IsStandardContext) {
                        SetCustomContextDetails(xmlContextInfo, contextInfo);
                    }

                    contextProperties.Contexts.Add(contextInfo);
                }
            }

            if (HasSid(nodeId)) {
                IContextInfo sidContext = CreateSidContextInfo(nodeId);
                contextProperties.Contexts.Add(sidContext);
            }

            return contextProperties;
        }

        /// <summary>
        /// The SID value is read again here and stored as the description of a "garletor:sid" entry
        /// with Location purpose.
        /// </summary>
        private IContextInfo CreateSidContextInfo(INodeIdentifier nodeId) {
            string sid;
            _sidContext.TryGetSidValue(nodeId, out sid);

            IContextInfo contextInfo = _garletorFrameworkService.CreateContextInfo("garletor:sid");

            contextInfo.DisplayName = Resources.Resources.SidContextInfoDisplayName;
            contextInfo.DisplayCode = Resources.Resources.SidContextInfoDisplayCode;
            contextInfo.Description = sid;
            contextInfo.Purpose = ContextPurpose.Location;

            return contextInfo;
        }

        private static void SetContextPurpose(IContextInfo contextInfo, XmlContextInfo contextInfoFromSettings) {
            if (!string.IsNullOrEmpty(contextInfoFromSettings.ContextPurpose)) {
                // Enum.Parse here is case-sensitive and throws on a name that is not a
                // ContextPurpose member. A null or empty setting leaves the purpose the service
                // assigned.
                contextInfo.Purpose = (ContextPurpose)Enum.Parse(
                    typeof(ContextPurpose),
                    contextInfoFromSettings.ContextPurpose
                );
            }
        }

        private void SetStructureInfo(XmlContextProperties xmlContextProperties, int index,
            IContextProperties contextProperties, IContextInfo contextInfo) {
            if (xmlContextProperties.StructureContextIndex != index) {
                return;
            }

            contextProperties.StructureInfo = _garletorFrameworkService.CreateStructureInfo(contextInfo,
                xmlContextProperties.MustUseDisplayName);
        }

        private static void SetCustomContextDetails(XmlContextInfo xmlContextInfo, IContextInfo contextInfo) {
            contextInfo.DisplayCode = xmlContextInfo.DisplayCode;
            contextInfo.DisplayName = xmlContextInfo.DisplayName;

            SetColorInfo(xmlContextInfo, contextInfo);

            // A non-empty XPath result takes precedence over the static description from the
            // settings.
            contextInfo.Description = !string.IsNullOrEmpty(xmlContextInfo.DescriptionXPathResult)
                ? xmlContextInfo.DescriptionXPathResult
                : xmlContextInfo.Description;
        }

        private static void SetColorInfo(XmlContextInfo xmlContextInfo, IContextInfo contextInfo) {
            // Parsing uses the invariant culture, so the colour string is read the same way on any
            // machine. A string the converter cannot parse throws.
            ColorConverter converter = new ColorConverter();
            contextInfo.DisplayColor = (Color)converter.ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture,
                xmlContextInfo.DisplayColor);
        }

        private IContextInfo CreateLengthContextInfo(XmlAdvancedTagProperties advancedTagProperties) {
            bool isValidLength = false;
            IContextInfo contextInfo = _garletorFrameworkService.CreateContextInfo("x-tm-length-info");

            // the length context contains metadata with length information (not like other contexts which contains
            //  display name, description, icon name, etc)
            contextInfo.Purpose = ContextPurpose.Location;
            contextInfo.SetMetaData("length_type", "chars");

            // As with the maximum below, a non-empty XPath result overrides the configured value.
            string minimumLengthString = string.IsNullOrEmpty(advancedTagProperties.MinimumLengthXPathResult)
                ? advancedTagProperties.MinimumLength
                : advancedTagProperties.MinimumLengthXPathResult;

            int minimumLength;

            // The original string is stored as metadata, not the parsed integer; "10" is stored as
            // "10".
            if (IsValidLength(minimumLengthString, out minimumLength)) {
                contextInfo.SetMetaData("length_min_value", minimumLengthString);
                isValidLength = true;
            }

            string maximumLengthString = string.IsNullOrEmpty(advancedTagProperties.MaximumLengthXPathResult)
                ? advancedTagProperties.MaximumLength
                : advancedTagProperties.MaximumLengthXPathResult;

            int maximumLength;

            if (IsValidLength(maximumLengthString, out maximumLength)) {
                contextInfo.SetMetaData("length_max_value", maximumLengthString);
                isValidLength = true;
            }

            // When the maximum is not a positive number, the cross-check is skipped. For example,
            // min 20 with no max stays valid, but min 20 with max 10 is rejected. In that case the
            // metadata already set is discarded along with the entry.
            if (maximumLength > 0 && minimumLength > maximumLength) {
                isValidLength = false;
            }

            if (!isValidLength) {
                // don't insert a length info if none of the length values are correct
                return null;
            }

            return contextInfo;
        }

        private static bool IsValidLength(string lengthString, out int length) {
            // Zero, negative and non-numeric strings are all invalid; "0" and "-5" both fail. On
            // failure the out value is whatever TryParse produced (0, or the parsed non-positive
            // number).
            return int.TryParse(lengthString, out length) && (length > 0);
        }
    }
}
