using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Visio.QuickInsert
{
    internal abstract class QuickTagBuilder : AbstractQuickTagBuilder
    {
        protected const string FiltersResourceAssemblyName = "Garletor.FileTypeSupport.Filters.Resources";

        /// <summary>
        /// BuildQuickTags enumerates this once and adds each tag to the default bidi quick tags
        /// that it returns.
        /// </summary>
        protected abstract System.Collections.Generic.IEnumerable<IQuickTag> CustomQuickTags { get; }

        public System.Collections.Generic.IList<IQuickTag> BuildQuickTags()
        {
            var defaultQuickTags = CreateDefaultBidiQuickTags();
            foreach (var quickTag in CustomQuickTags)
            {
                defaultQuickTags.Add(quickTag);
            }
            return defaultQuickTags;
        }
    }
}
