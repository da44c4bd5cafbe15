/*
 * Builds the default bidirectional quick tags. The static entry point makes a builder and an empty
 * list, and the overridable step copies into that list whatever the inherited
 * CreateDefaultBidiQuickTags returns.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public class BidiQuickTagsBuilder : AbstractQuickTagBuilder
    {
        public static IList<IQuickTag> BuildDefaultBidiQuickTags()
        {
            BidiQuickTagsBuilder builder = new BidiQuickTagsBuilder();
            List<IQuickTag> quickTags = new List<IQuickTag>();
            return builder.GeneratedDefaultBidiQuickTags(quickTags);
        }

        /// <summary>
        /// Appends each tag in the order given to the caller's list and returns that same list, so
        /// entries already in it are kept. Subclasses can override this to change the set.
        /// </summary>
        protected virtual IList<IQuickTag> GeneratedDefaultBidiQuickTags(IList<IQuickTag> quickTags)
        {
            IList<IQuickTag> list = CreateDefaultBidiQuickTags();
            foreach (IQuickTag quickTag in list)
            {
                quickTags.Add(quickTag);
            }

            return quickTags;
        }
    }
}
