/*
 * Tracks content-formatting tag pairs so that they can be found later by the rStyle value in each
 * start tag's metadata. It also holds a complex formatting tag name, the last formatting
 * placeholder and the IsInsideRprChange flag.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class FormattingContext
    {
        private readonly List<ITagPair> _trackedContentFormatting;

        public FormattingContext()
        {
            _trackedContentFormatting = new List<ITagPair>();
        }

        public virtual string ComplexFormattingTagName { get; set; }

        public virtual IPlaceholderTag LastFormattingPlaceholder { get; set; }

        public bool HasTrackedContentFormatting
        {
            get { return _trackedContentFormatting.Count > 0; }
        }

        /// <summary>
        /// Ignores a pair that is already tracked, so each pair appears once and a single untrack
        /// call removes it.
        /// </summary>
        public virtual void TrackContentFormattingTagPair(ITagPair tagPair)
        {
            if (_trackedContentFormatting.Contains(tagPair))
            {
                return;
            }

            _trackedContentFormatting.Add(tagPair);
        }

        public List<ITagPair> GetContentFormattingByStyleId(string styleId)
        {
            // Returns a new list, so the caller can untrack pairs while looping over the result;
            // the list is empty when no pair has a matching rStyle.
            return _trackedContentFormatting.Where(contentFormatting1 => contentFormatting1.StartTagProperties.GetMetaData("rStyle") == styleId).ToList();
        }

        public virtual void UnTrackContentFormattingTagPair(ITagPair tagPair)
        {
            _trackedContentFormatting.Remove(tagPair);
        }

        public virtual bool IsInsideRprChange { get; set; }
    }
}
