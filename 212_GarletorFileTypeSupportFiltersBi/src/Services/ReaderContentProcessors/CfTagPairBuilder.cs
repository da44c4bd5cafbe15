/*
 * Builds the "cf" content-formatting tag pairs that reader code wraps around formatted text. A
 * plain pair is created first, marked with content-formatting metadata. SetFormatting then
 * attaches a formatting group, display strings and FontFamily/FontScheme metadata taken from
 * RunProperties. On the write side, SharedStringItemProcessor reads that metadata back into
 * RunProperties.
 */
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.Formatting;
namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors
{
    internal class CfTagPairBuilder
    {
        private readonly TagPairContentDisplayFormatterService _tagPairContentDisplayFormatterService;
        private readonly RunPropertiesToFormattingGroupMapper _runToFormattingGroupMapper;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public CfTagPairBuilder(TagPairContentDisplayFormatterService tagPairContentDisplayFormatterService,
            RunPropertiesToFormattingGroupMapper runToFormattingGroupMapper,
            IGarletorFrameworkService garletorFrameworkService)
        {
            _tagPairContentDisplayFormatterService = tagPairContentDisplayFormatterService;
            _runToFormattingGroupMapper = runToFormattingGroupMapper;
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// With empty run properties, the pair is returned with no formatting group, display
        /// strings or font metadata.
        /// </summary>
        public ITagPair CreateTagPairForRunProperties(RunProperties runProperties)
        {
            var tagPair = CreatePlainTagPair();
            if (runProperties.IsEmpty) return tagPair;

            SetFormatting(tagPair, runProperties);
            return tagPair;
        }

        public ITagPair CreatePlainTagPair()
        {
            // Formatting with string.Empty yields the start tag text "<cf>".
            var startTagProperties = _garletorFrameworkService.CreateStartTagProperties(string.Format(CultureInfo.InvariantCulture, "<cf{0}>", string.Empty));
            startTagProperties.DisplayText = "cf";
            // The start tag is marked IncludeWithText as its segmentation hint. Both tags are
            // marked CanHide.
            startTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
            startTagProperties.CanHide = true;
            var endTagProperties = _garletorFrameworkService.CreateEndTagProperties("</cf>");
            endTagProperties.DisplayText = "cf";
            endTagProperties.CanHide = true;
            var tagPair = _garletorFrameworkService.CreateTagPair(startTagProperties, endTagProperties);
            // Flags the pair as a content-formatting tag pair by storing "True" under this
            // metadata key.
            tagPair.TagProperties.SetMetaData("ContentFormattingTagPairTypeKey",
                bool.TrueString);
            return tagPair;
        }

        /// <summary>
        /// Returns without change for empty run properties, so calling it directly is safe on a
        /// plain pair.
        /// </summary>
        public void SetFormatting(ITagPair tagPair, RunProperties runProperties)
        {
            if (runProperties.IsEmpty) return;
            var formattingGroup = _runToFormattingGroupMapper.MapToFormattingGroup(runProperties);
            tagPair.StartTagProperties.Formatting = formattingGroup;
            _tagPairContentDisplayFormatterService.ApplyDisplayStrings(tagPair, runProperties);

            // FontFamily and FontScheme are stored as start-tag metadata, which the writer's
            // SetFormattingGroupFromMetaData parses back.
            if (runProperties.FontFamily != null)
            {
                // The invariant culture keeps the integer text parseable by the writer's invariant
                // int.Parse.
                tagPair.StartTagProperties.SetMetaData("FontFamily", runProperties.FontFamily.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (runProperties.FontScheme != null)
            {
                tagPair.StartTagProperties.SetMetaData("FontScheme", runProperties.FontScheme.Value.ToString());
            }
        }
    }
}
