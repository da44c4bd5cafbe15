using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xliff
{
    /// <summary>
    /// The quick tags the XLIFF file types offer: the default bidi ones.
    /// </summary>
    internal class QuickTagsBuilder : AbstractQuickTagBuilder
    {
        /// <summary>
        /// Each call returns a new list that the caller owns.
        /// </summary>
        public static IList<IQuickTag> BuildStandardQuickTags()
        {
            return new List<IQuickTag>(new QuickTagsBuilder().CreateDefaultBidiQuickTags());
        }
    }
}
