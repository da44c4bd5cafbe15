using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>The quick tags of a file: a list whose standard tags can be replaced at once.</summary>
    public class QuickTags : List<IQuickTag>, IQuickTags
    {
        public void SetStandardQuickTags(IList<IQuickTag> standardTags)
        {
            Clear();
            AddRange(standardTags);
        }

        public IQuickTag this[string commandId] => this.FirstOrDefault(tag => tag.CommandId == commandId);
    }
}
