/*
 * Builds a formatting tag pair whose start tag is a bare "<cf>" and whose end tag is "</cf>", both
 * shown as "cf" and both hideable, through the shared framework service. The pair is then marked
 * with metadata so that it can be told apart as a content-formatting pair.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class PlainCfTagPairBuilder
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public PlainCfTagPairBuilder(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        public Framework.BilingualApi.ITagPair CreatePlainTagPair()
        {
            string startTagText = string.Format("<cf{0}>", string.Empty);
            Framework.NativeApi.IStartTagProperties startTagProperties = _garletorFrameworkService.CreateStartTagProperties(startTagText);
            startTagProperties.DisplayText = "cf";
            // Only the start tag gets a segmentation hint; the end tag keeps whatever default the
            // framework gives it.
            startTagProperties.SegmentationHint = Framework.NativeApi.SegmentationHint.IncludeWithText;
            startTagProperties.CanHide = true;

            Framework.NativeApi.IEndTagProperties endTagProperties = _garletorFrameworkService.CreateEndTagProperties("</cf>");
            endTagProperties.DisplayText = "cf";
            endTagProperties.CanHide = true;

            Framework.BilingualApi.ITagPair tagPair = _garletorFrameworkService.CreateTagPair(startTagProperties, endTagProperties);
            // The flag is stored as the string "True", because metadata values are strings.
            tagPair.TagProperties.SetMetaData("ContentFormattingTagPairTypeKey", bool.TrueString);

            return tagPair;
        }
    }
}
