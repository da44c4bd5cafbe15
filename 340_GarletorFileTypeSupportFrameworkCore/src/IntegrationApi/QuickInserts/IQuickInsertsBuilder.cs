using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts
{
    /// <summary>
    /// Lists the quick inserts a file type offers.
    /// </summary>
    public interface IQuickInsertsBuilder
    {
        List<QuickInsertIds> BuildQuickInsertIdList();
    }
}
