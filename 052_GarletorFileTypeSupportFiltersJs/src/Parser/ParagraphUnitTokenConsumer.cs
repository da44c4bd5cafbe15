/*
 * Receives each string value from JsonTokenProducer and turns it into output for the framework.
 * The embedded content check comes first: a value whose path matches the pattern goes out as a
 * structure unit holding its path, followed by the value as sub content. Other values that are
 * empty or whitespace are dropped; the rest become value units with display information, the path
 * in the default context metadata and the source split into markup by the extractor service. Units
 * go to the Output that the framework container's delegate returns at that moment.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Json.Context;
using Garletor.FileTypeSupport.Filters.Json.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.Json.Services;
using Garletor.FileTypeSupport.Filters.Json.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Parser
{
    /// <summary>
    /// Turns each string value into a paragraph unit whose default context keeps the value's JSON
    /// path for the writer; a value whose path the embedded content settings name goes, behind a
    /// structure unit holding its path, to the file type that processes it.
    /// </summary>
    internal class ParagraphUnitTokenConsumer : IJsonTokenConsumer
    {
        /// <summary>
        /// JsonWriter reads this key back from structure units to place embedded translations.
        /// </summary>
        public const string JsonPathMetadataKey = "JsonPath";
        public const string ValueContextType = "Value";

        private readonly IFrameworkContainer _frameworkContainer;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IAbstractMarkupDataExtractorService _markupDataExtractorService;
        private readonly JsonParserContext _jsonParserContext;

        public ParagraphUnitTokenConsumer(IFrameworkContainer frameworkContainer, IGarletorFrameworkService garletorFrameworkService,
            IAbstractMarkupDataExtractorService markupDataExtractorService, JsonParserContext jsonParserContext)
        {
            _frameworkContainer = frameworkContainer;
            _garletorFrameworkService = garletorFrameworkService;
            _markupDataExtractorService = markupDataExtractorService;
            _jsonParserContext = jsonParserContext;
        }

        public void ReceiveToken(JsonToken jsonToken)
        {
            // Checked before the blank test, so even an empty value whose path matches goes out as
            // embedded content.
            if (IsEmbeddedContent(jsonToken))
            {
                PublishEmbeddedContent(jsonToken);
                return;
            }

            // No unit is made, so the writer gets nothing for this path.
            if (string.IsNullOrWhiteSpace(jsonToken.Value))
            {
                return;
            }

            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(ValueContextType);
            SetStructureInformation(paragraphUnit.DefaultContext(), jsonToken);
            // This path is what the writer uses to find the value again.
            paragraphUnit.SetDefaultContextMetadata(JsonPathMetadataKey, jsonToken.Path);

            // The extractor service may split one value into several markup items, for example
            // text and tags.
            foreach (var markupData in _markupDataExtractorService.GetMarkupDataElementsFromText(jsonToken.Value))
            {
                paragraphUnit.Source.Add(markupData);
            }

            _frameworkContainer.Output().ProcessParagraphUnit(paragraphUnit);
        }

        private bool IsEmbeddedContent(JsonToken jsonToken)
        {
            var settings = _jsonParserContext.EmbeddedContentSettings;
            // IsMatch is not anchored: the pattern "body" matches "items[0].body" and also
            // "bodyText" unless it uses ^ or $. An empty pattern turns the feature off even when
            // it is enabled.
            return settings.EnableEmbeddedContent
                   && !string.IsNullOrEmpty(settings.EmbeddedContentPathPattern)
                   && Regex.IsMatch(jsonToken.Path, settings.EmbeddedContentPathPattern);
        }

        private void PublishEmbeddedContent(JsonToken jsonToken)
        {
            var structureUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
            structureUnit.SetDefaultContextMetadata(JsonPathMetadataKey, jsonToken.Path);
            // The structure unit goes out before the sub content, so the writer already holds the
            // path when the content arrives.
            _frameworkContainer.Output().ProcessParagraphUnit(structureUnit);

            var stream = new MemoryStream();
            stream.WriteString(jsonToken.Value);
            // Rewound after writing, so the file type that reads the stream starts at the first
            // byte.
            stream.Position = 0;
            _frameworkContainer.PublishSubContent.PublishContent(
                new ProcessSubContentEventArgs(_jsonParserContext.EmbeddedContentSettings.EmbeddedContentFileTypeId, stream));
        }

        /// <summary>
        /// The unit shows the property name or the full path, as the parser settings say.
        /// </summary>
        private static void SetStructureInformation(IContextInfo contextInfo, JsonToken jsonToken)
        {
            switch (jsonToken.DocumentStructureInformation)
            {
                case StructureInfoType.PropertyName:
                    contextInfo.DisplayName = PropertyName(jsonToken.Path);
                    break;
                case StructureInfoType.JsonPath:
                    contextInfo.DisplayName = jsonToken.Path;
                    break;
                // No display code or description is set for any other setting.
                default:
                    return;
            }

            contextInfo.DisplayCode = "V";
            contextInfo.Description = jsonToken.Path;
        }

        /// <summary>
        /// The last step of the path without its brackets and quotes: "a.b" gives "b", "a['x y']"
        /// gives "x y", and "a.list[2]" gives "list[2]".
        /// </summary>
        private static string PropertyName(string path)
        {
            // A name followed by several indexes keeps them all: "m.grid[1][0]" gives
            // "grid[1][0]". An empty path does not match and is returned as it is.
            var match = Regex.Match(path, @"(?:\['(?<name>(?:[^']|\\')*)'\]|(?<name>[^.\[\]]+))(?<index>(?:\[\d+\])*)$");
            return match.Success ? match.Groups["name"].Value + match.Groups["index"].Value : path;
        }
    }
}
