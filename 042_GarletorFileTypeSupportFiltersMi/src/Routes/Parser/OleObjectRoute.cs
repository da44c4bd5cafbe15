/*
 * Lets an "o:OLEObject" element through to EmbeddedExcelSheetConsumer only when three checks pass,
 * in this order: its Type attribute is "Embed", the context setting
 * ExtractEmbeddedExcelChartsAndSheets is on, and its ProgID names an Excel sheet with a version
 * above 8. If any check fails, Handle returns without effect.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class OleObjectRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly EmbeddedExcelSheetConsumer _embeddedExcelSheetConsumer;

        public OleObjectRoute(DocxParserContext docxParserContext,
            EmbeddedExcelSheetConsumer embeddedExcelSheetConsumer)
        {
            _docxParserContext = docxParserContext;
            _embeddedExcelSheetConsumer = embeddedExcelSheetConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "o:OLEObject";
        }

        public void Handle(Entity entity)
        {
            if (IsNotEmbedded(entity) || !MustExtractEmbeddedExcelContent())
            {
                return;
            }

            if (IsSupportedExcelSheet(entity))
            {
                _embeddedExcelSheetConsumer.Consume(entity, string.Empty);
            }
        }

        private static bool IsNotEmbedded(Entity entity)
        {
            var type = entity.GetAttributeValue("Type");
            // This is an ordinal, case-sensitive comparison: only exactly "Embed" counts as
            // embedded, and "embed" or any other value causes the object to be skipped.
            return type != "Embed";
        }

        private bool MustExtractEmbeddedExcelContent()
        {
            return _docxParserContext.CommonSettings.ExtractEmbeddedExcelChartsAndSheets;
        }

        private static bool IsSupportedExcelSheet(Entity entity)
        {
            var progId = entity.GetAttributeValue("ProgID");
            if (string.IsNullOrEmpty(progId))
            {
                return false;
            }
            // The pattern is anchored at both ends and requires at least one trailing digit. For
            // example, "Excel.Sheet.12" passes, but "Excel.Sheet" and "Excel.Sheet.12.1" do not.
            if (!Regex.IsMatch(progId, "^Excel.Sheet.[0-9]+$"))
            {
                return false;
            }
            var match = Regex.Match(progId, "[0-9]+");
            var version = match.Value;

            // The first run of digits is taken as the version. For example, "Excel.Sheet.12"
            // yields 12, which exceeds 8 and is accepted, while "Excel.Sheet.8" yields 8 and is
            // rejected.
            var versionNumber = int.Parse(version, NumberStyles.None, CultureInfo.InvariantCulture);
            return versionNumber > 8;
        }
    }
}
