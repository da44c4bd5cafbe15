using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Framework.Integration.QuickInserts
{
    /// <summary>
    /// Knows the quick inserts by the ids their tags carry: the names of the quick insert ids in their current form,
    /// which starts with "q" ("qBold"). Older ids ("Bold") and other tag ids name no quick insert.
    /// </summary>
    public class QuickInsertDefinitionsManager : IQuickInsertDefinitionsManager
    {
        private const string QuickInsertIdPrefix = "q";

        public bool TryParseQuickInsertId(string tagId, out QuickInsertIds quickInsertId)
        {
            quickInsertId = QuickInsertIds.None;
            return tagId != null && tagId.StartsWith(QuickInsertIdPrefix, StringComparison.Ordinal)
                && Enum.IsDefined(typeof(QuickInsertIds), tagId)
                && Enum.TryParse(tagId, false, out quickInsertId);
        }

        /// <summary>
        /// True for a tag whose id names a quick insert.
        /// </summary>
        public bool IsQuickInsert(IAbstractMarkupData markupData)
        {
            return markupData is IAbstractTag tag && tag.TagProperties != null && TryParseQuickInsertId(tag.TagProperties.TagId.Id, out _);
        }
    }
}
