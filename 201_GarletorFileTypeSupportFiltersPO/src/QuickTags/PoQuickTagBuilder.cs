/*
 * Builds the PO filter's standard quick tags, which are the base builder's default bidi quick
 * tags; the static entry point creates a fresh builder on every call.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.PO.QuickTags
{
    public class PoQuickTagBuilder: AbstractQuickTagBuilder
    {
        public static IList<IQuickTag> BuildStandardQuickTags()
        {
            var builder = new PoQuickTagBuilder();
            return builder.CreateStandardQuickTags();
        }

        internal IList<IQuickTag> CreateStandardQuickTags()
        {
            var quickTags = base.CreateDefaultBidiQuickTags();
            // The result is copied into a new list.
            return quickTags.ToList();
        }
    }
}
