/*
 * Builds the quick-tag list once and caches it: the derived class's custom tags come first, each
 * flagged with quick-tag metadata and given formatting metadata when its first markup item is an
 * abstract tag, and the base class's default bidi tags follow.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core
{
    internal abstract class QuickTagBuilder : AbstractQuickTagBuilder
    {
        protected const string FiltersResourceAssemblyName = "Garletor.FileTypeSupport.Filters.Resources";

        private IList<IQuickTag> _quickTags;

        protected abstract IEnumerable<IQuickTag> CustomQuickTags { get; }

        protected abstract void SetQuickTagFormattingMetadata(IQuickTag quickTag, IAbstractTag abstractTag);

        public IList<IQuickTag> BuildQuickTags()
        {
            // Later calls return this same list instance, so anything a caller adds to it or
            // removes from it shows up in every later call.
            if (_quickTags != null)
            {
                return _quickTags;
            }

            _quickTags = new List<IQuickTag>();

            foreach (var quickTag in CustomQuickTags)
            {
                // A tag with no markup content, or whose first item is not an IAbstractTag, is
                // added unchanged.
                var abstractTag = quickTag.MarkupDataContent.FirstOrDefault() as IAbstractTag;
                if (abstractTag != null)
                {
                    abstractTag.TagProperties.SetMetaData("IsQuickTagMetaData", bool.TrueString);
                    SetQuickTagFormattingMetadata(quickTag, abstractTag);
                }

                _quickTags.Add(quickTag);
            }

            CreateDefaultBidiQuickTags().ToList().ForEach(_quickTags.Add);


            return _quickTags;
        }
    }
}
