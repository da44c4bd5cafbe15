/*
 * Collects string constants for the TTML filter. These are the accepted extensions, namespace URIs
 * and the tts prefix, timing and language attribute names, span and line-break markup, metadata
 * keys, setting values and preview messages.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Constants
{
    public static class TtmlConstants
    {
        public const string FileExtensionTtml = ".ttml";
        public const string FileExtensionDfxp = ".dfxp";
        public const string FileExtensionXml = ".xml";
        /// <summary>
        /// Holds the three extensions declared above, in that order.
        /// </summary>
        public static readonly IReadOnlyList<string> TtmlExtensions = new List<string> { FileExtensionTtml, FileExtensionDfxp, FileExtensionXml };
        public const string XmlnsNamespace = "http://www.w3.org/2000/xmlns/";
        public const string TtmlNamespace = "http://www.w3.org/ns/ttml";
        public const string StyleNamespace = "http://www.w3.org/ns/ttml#styling";
        public const string PrefixStyleNamespace = "tts";
        /// <summary>
        /// A zero time in hours:minutes:seconds.milliseconds form.
        /// </summary>
        public const string DefaultTimeStampValue = "00:00:00.000";
        public const string SubFrameRate = "ttp:subFrameRate";
        public const string FrameRate = "ttp:frameRate";
        public const string FrameRateMultiplier = "ttp:frameRateMultiplier";
        public const string TickRate = "ttp:tickRate";
        public const string XmlLang = "xml:lang";
        public const string KeyAttribute = "Attribute=";
		/// <summary>
		/// Formatting with string.Empty, as GarletorFrameworkService.CreateTagPair does, gives
		/// "&lt;span&gt;". Attribute text put into {0} must bring its own leading space.
		/// </summary>
		public const string SpanTagStartFormat = "<span{0}>";
		public const string SpanTagEnd = "</span>";
		public const string SpanTagDisplayText = "span";
		public const string LineBreakNode = "<br/>";
        public const string IsUnsupportedElement= "IsUnsupportedElement";
        /// <summary>
        /// Must match the "StartsAt" key written by GarletorFrameworkService and read by
        /// GetStartLocation.
        /// </summary>
        public const string StartsAtMetadataKey = "StartsAt";
        /// <summary>
        /// These are the three accepted values of the option for writing a UTF-8 byte-order mark.
        /// </summary>
        public const string WriteUtf8BomPreserve = "Preserve";
        public const string WriteUtf8BomAddIfMissing = "AddIfMissing";
        public const string WriteUtf8BomRemoveIfPresent = "RemoveIfPresent";
        /// <summary>
        /// These are the three accepted values of the option for rewriting language attributes.
        /// </summary>
        public const string LangSettingChangeSourceToTarget = "ChangeSourceToTarget";
        public const string LangSettingChangeAllToTarget = "ChangeAllToTarget";
        public const string LangSettingDoNotChange = "DoNotChange";

        //Tree preview
        public const string TtmlNodePreviewUnsupported = "Node tree preview is only supported for the TTML files.";
        public const string RealTimePreviewUnsupported = "Real time preview is not supported for the TTML files.";
    }
}
