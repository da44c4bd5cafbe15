using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts
{
    /// <summary>
    /// Knows the quick insert definitions: tells quick insert markup and ids apart from other markup.
    /// </summary>
    public interface IQuickInsertDefinitionsManager
    {
        /// <summary>
        /// Gets the quick insert a tag id names; false when it names none.
        /// </summary>
        bool TryParseQuickInsertId(string tagId, out QuickInsertIds quickInsertId);

        /// <summary>
        /// True when the markup was inserted as a quick insert.
        /// </summary>
        bool IsQuickInsert(IAbstractMarkupData markupData);
    }
}
