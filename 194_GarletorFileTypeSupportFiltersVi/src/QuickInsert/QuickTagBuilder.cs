using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Visio.QuickInsert
{
    internal abstract class QuickTagBuilder : AbstractQuickTagBuilder
    {
        protected const string FiltersResourceAssemblyName = "Garletor.FileTypeSupport.Filters.Resources";

        /// <summary>
        /// BuildQuickTags enumerates this twice, once in the loop and once for the returned list,
        /// so it must yield the same tags each time it is read.
        /// </summary>
        protected abstract System.Collections.Generic.IEnumerable<IQuickTag> CustomQuickTags { get; }

        public System.Collections.Generic.IList<IQuickTag> BuildQuickTags()
        {
            foreach (var quickTag in CustomQuickTags)
            {
                CreateDefaultBidiQuickTags().Add(quickTag);
            }
            return CustomQuickTags.ToList();
        }
    }
}
