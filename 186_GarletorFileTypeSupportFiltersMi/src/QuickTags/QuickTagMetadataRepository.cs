using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.QuickTags
{
    /// <summary>
    /// The metadata a quick tag's markup carries, as the parser would have set it, so that the
    /// writer writes a quick-inserted tag back like a read one: the run properties of a formatting
    /// tag pair, the character a special character placeholder stands for.
    /// </summary>
    internal class QuickTagMetadataRepository
    {
        private static readonly IReadOnlyDictionary<string, KeyValuePair<string, string>> ParserMetadata = new Dictionary<string, KeyValuePair<string, string>>
        {
            { QuickTagDefaultId.Bold.ToString(), RunProperties("b=\"1\"") },
            { QuickTagDefaultId.Italic.ToString(), RunProperties("i=\"1\"") },
            { QuickTagDefaultId.Underline.ToString(), RunProperties("u=\"sng\"") },
            { QuickTagDefaultId.Superscript.ToString(), RunProperties("baseline=\"30000\"") },
            { QuickTagDefaultId.Subscript.ToString(), RunProperties("baseline=\"-25000\"") },
            {
                QuickTagDefaultId.Placeholder.ToString(),
                new KeyValuePair<string, string>(SharedSpecialCharactersConstants.SpecialCharacterPlaceholderMetaKey, SharedSpecialCharactersConstants.SoftHyphen)
            }
        };

        public bool TryGetParserMetadataForQuickTag(string commandId, out KeyValuePair<string, string> metadata)
        {
            return ParserMetadata.TryGetValue(commandId, out metadata);
        }

        private static KeyValuePair<string, string> RunProperties(string attribute)
        {
            return new KeyValuePair<string, string>(DrawingFormattingConstants.DrawingContentFormattingMetaKey, "<a:rPr " + attribute + "/>");
        }
    }
}
