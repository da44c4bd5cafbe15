using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags
{
    /// <summary>
    /// The metadata a quick tag's markup carries, as the parser would have set it, so that the
    /// writer writes a quick-inserted tag back like a read one: for the hyphen placeholders, the
    /// escape SpreadsheetML writes the hyphen as.
    /// </summary>
    internal class QuickTagMetadataRepository
    {
        /// <summary>
        /// The metadata key of the SpreadsheetML text a placeholder stands for.
        /// </summary>
        public const string ExcelTextMetaKey = "ExcelText";

        private const string NonBreakingHyphenExcelText = "_x001E_";
        private const string OptionalHyphenExcelText = "_x001F_";

        private static readonly IReadOnlyDictionary<string, KeyValuePair<string, string>> ParserMetadata = new Dictionary<string, KeyValuePair<string, string>>
        {
            { QuickTagDefaultId.NonBreakingHyphen.ToString(), new KeyValuePair<string, string>(ExcelTextMetaKey, NonBreakingHyphenExcelText) },
            { QuickTagDefaultId.OptionalBreakHyphen.ToString(), new KeyValuePair<string, string>(ExcelTextMetaKey, OptionalHyphenExcelText) }
        };

        private static readonly IReadOnlyDictionary<QuickInsertIds, KeyValuePair<string, string>> QuickInsertMetadata = new Dictionary<QuickInsertIds, KeyValuePair<string, string>>
        {
            { QuickInsertIds.qNonBreakingHyphen, new KeyValuePair<string, string>(ExcelTextMetaKey, NonBreakingHyphenExcelText) },
            { QuickInsertIds.qSoftHyphen, new KeyValuePair<string, string>(ExcelTextMetaKey, OptionalHyphenExcelText) },
            { QuickInsertIds.qDiscretionaryHyphen, new KeyValuePair<string, string>(ExcelTextMetaKey, OptionalHyphenExcelText) }
        };

        public bool TryGetParserMetadataForQuickTag(string commandId, out KeyValuePair<string, string> metadata)
        {
            return ParserMetadata.TryGetValue(commandId, out metadata);
        }

        /// <summary>
        /// The metadata of a tag inserted through a quick insert: what the writer writes for it.
        /// </summary>
        public bool TryGetMetadataForQuickInsertId(QuickInsertIds quickInsertId, out KeyValuePair<string, string> metadata)
        {
            return QuickInsertMetadata.TryGetValue(quickInsertId, out metadata);
        }
    }
}
