/*
 * Converts a custom file type definition string with SpringFileTypeDefinitionTransformer. One
 * transformation produces the text returned to the caller. Another produces an SP2_1-schema
 * version, which is parsed and passed to each extractor from GetSettingsExtractors, in list order,
 * to fill the caller's settings bundle.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    static class CustomGarletorFileTypeConverter2009SP3
    {
        public static bool IsCustomGarletorFileTypeBefore2009SP3(string customGarletorFileType)
        {
            var transform = new SpringFileTypeDefinitionTransformer();

            // The argument is passed by ref, but only this method's local copy of the parameter
            // can be changed by it; the caller's string is unaffected.
            return transform.IsPreSp3(ref customGarletorFileType);
        }

        public static string ConvertCustomGarletorFileType(string inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            var transform = new SpringFileTypeDefinitionTransformer();

            var sp2_1SchemaCustomGarletorFileType = transform.TransformToSP2_1(inputCustomGarletorFileType);

            var outputCustomGarletorFileType = transform.Transform(inputCustomGarletorFileType);

            // Only the SP2_1 version is parsed here; malformed text makes XDocument.Parse throw
            // before any extractor writes settings.
            XDocument inputCustomGarletorFile = XDocument.Parse(sp2_1SchemaCustomGarletorFileType);

            ExtractSettings(inputCustomGarletorFile, outputSettingsBundle);
            return outputCustomGarletorFileType;
        }

        private static void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            var settingsExtractorList = GetSettingsExtractors();

            foreach (var settingsExtractor in settingsExtractorList)
            {
                settingsExtractor.ExtractSettings(inputCustomGarletorFileType, outputSettingsBundle);
            }
        }

        /// <summary>
        /// A new list of extractor instances is built for each conversion, so per-instance state
        /// such as the namespace manager field in EntitySettingsExtractor is not shared between
        /// conversions.
        /// </summary>
        private static IList<AbstractSettingsExtractor> GetSettingsExtractors()
        {
            return new List<AbstractSettingsExtractor>
            {
                new FileDetectionSettingsExtractor(),
                new NamespaceSettingsExtractor(),
                new WhitespaceSettingsExtractor(),
                new WriterSettingsExtractor(),
                new EntitySettingsExtractor(),
                new ParserSettingsExtractor(),
                new PreviewSettingsExtractor(),
                new QuickInsertsSettingsExtractor(),
                new ValidationSettingsExtractor()
            };
        }
    }
}
