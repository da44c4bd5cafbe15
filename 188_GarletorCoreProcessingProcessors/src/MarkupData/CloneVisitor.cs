/*
 * Two visitors walk bilingual markup trees. CloneVisitor appends clones of the items it meets to
 * an output container. It unwraps segments so only their children are copied, and it does the same
 * with comment markers when comments are not transferred; each cloned tag pair gets its tag id
 * rewritten. FormattingVisitor builds, once at construction, a map from source tag-pair ids to the
 * ids of target tag pairs with the same tag content. It then walks a tree and, when formatting is
 * ignored, replaces each tag pair's start-tag formatting with a clone taken from the new source.
 * Both recurse through the same kind of VisitChildren loop.
 */
using System.Linq;
using Garletor.Core.Processing.Processors.PerfectMatch.MatchTools;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MarkupData
{
    internal class CloneVisitor : IMarkupDataVisitor
    {
        private readonly IAbstractMarkupDataContainer _output;
        private readonly PerfectMatchSettings _settings;

        public CloneVisitor(PerfectMatchSettings settings, IAbstractMarkupDataContainer output)
        {
            _settings = settings;
            _output = output;
        }

        #region IMarkupDataVisitor Members

        public void VisitTagPair(ITagPair tagPair)
        {
            var tagPairClone = (ITagPair) tagPair.Clone();
            FixQuickInsertId(tagPairClone);

            _output.Add(tagPairClone);
        }

        /// <summary>
        /// The clone's TagId is replaced by a new one built from the id string after
        /// ToLatestQuickInsertIdFormat, so the visited tag pair keeps its own id. The replacement
        /// is made even when the string comes back unchanged.
        /// </summary>
        private void FixQuickInsertId(ITagPair tagPair)
        {
            // test and fix legacy tag id
            var fixedTagId = tagPair.TagProperties.TagId.Id.ToLatestQuickInsertIdFormat();

            tagPair.TagProperties.TagId = new Garletor.FileTypeSupport.Framework.NativeApi.TagId(fixedTagId);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _output.Add((IPlaceholderTag) tag.Clone());
        }

        public void VisitText(IText text)
        {
            _output.Add((IText) text.Clone());
        }

        public void VisitSegment(ISegment segment)
        {
            // When a whole segment is visited, as the transferer does with an old target, the
            // segment itself is not cloned; its children go straight into the output.
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            _output.Add((ILocationMarker) location.Clone());
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            // With TransferComments on, the marker is cloned whole. Otherwise the marker is
            // dropped and only its content is visited, so the commented text still reaches the
            // output.
            if (_settings.TransferComments)
            {
                _output.Add((ICommentMarker) commentMarker.Clone());
            }
            else
                VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            _output.Add((IOtherMarker) marker.Clone());
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            _output.Add((ILockedContent) lockedContent.Clone());
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            _output.Add((IRevisionMarker) revisionMarker.Clone());
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Dispatches each direct child back through AcceptVisitor, which is how content below
        /// segments and dropped comment markers is reached.
        /// </summary>
        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (IAbstractMarkupData item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        #endregion
    }

    public class FormattingVisitor: IMarkupDataVisitor
    {
        private readonly IAbstractMarkupDataContainer _newSource;
        /// <summary>
        /// Keys are source tag-pair ids; values are the ids of the first target tag pair with equal
        /// TagContent.
        /// </summary>
        private System.Collections.Generic.Dictionary<Garletor.FileTypeSupport.Framework.NativeApi.TagId,
                                      Garletor.FileTypeSupport.Framework.NativeApi.TagId> _tagPairIdMap;
        private readonly PerfectMatchSettings _settings;

        public FormattingVisitor(PerfectMatchSettings settings, IAbstractMarkupDataContainer newSource, IAbstractMarkupDataContainer newTarget)
        {
	        _settings = settings;
            _newSource = newSource;
			SetMapper(newSource, newTarget);
        }

        /// <summary>
        /// Only the first min(source, target) source tag pairs are mapped, but each is looked up in
        /// the whole target list, so order need not match. Example: source contents b, i, u and
        /// target contents i, b give a count of 2, so b and i map to their target twins and u is
        /// not mapped.
        /// </summary>
        private void SetMapper(IAbstractMarkupDataContainer source, IAbstractMarkupDataContainer target)
        {
	        var sourceTags = source.AllSubItems.Where(x => x is ITagPair).Select(x => x as TagPair).ToList();
	        var targetTags = target.AllSubItems.Where(x => x is ITagPair).Select(x => x as TagPair).ToList();
			_tagPairIdMap = new System.Collections.Generic.Dictionary<Garletor.FileTypeSupport.Framework.NativeApi.TagId,
						  Garletor.FileTypeSupport.Framework.NativeApi.TagId>();
			var count = System.Math.Min(sourceTags.Count, targetTags.Count);
	        for (int i = 0; i < count; i++)
	        {
		        var pairWithSameContent = targetTags.FirstOrDefault(x => x.TagProperties.TagContent == sourceTags[i].TagProperties.TagContent);
		        // A source tag pair with no same-content target stays out of the map, so the
		        // lookup in VisitTagPair cannot find it.
		        if(pairWithSameContent?.TagProperties != null)
					_tagPairIdMap[sourceTags[i].TagProperties.TagId] = pairWithSameContent.TagProperties.TagId;
	        }
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitChildren(lockedContent.Content);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            VisitChildren(revisionMarker);
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            // Without IgnoreFormatting the tag pair is left as it is, but its children are still
            // walked.
            if (_settings.IgnoreFormatting)
            {
	            // Looks for the new-source tag pair whose mapped target id equals this tag pair's
	            // id, so the visited tree is expected to carry target-side ids.
	            var matchingSource =
		            _newSource.Find(
			            x =>
				            x is ITagPair && _tagPairIdMap.ContainsKey(AsTagPair(x).StartTagProperties.TagId) &&
				            _tagPairIdMap[AsTagPair(x).StartTagProperties.TagId] == tagPair.StartTagProperties.TagId) as
		            ITagPair;

				// The matching source formatting is copied onto this tag pair, whose own children
				// are then visited.
				if (matchingSource != null && matchingSource.StartTagProperties.Formatting != null) {
					tagPair.StartTagProperties.Formatting = matchingSource.StartTagProperties.Formatting.Clone() as
						Garletor.FileTypeSupport.Framework.Formatting.IFormattingGroup;
				}

                // search for locked contents that may have formatting information applied to it in the new source
                foreach (var lc in _newSource.Where(x => x is ILockedContent && ((ILockedContent)x).Content.Count > 0))
                {
                    var lockedContent = lc as ILockedContent;
                    // Only tag pairs directly inside each top-level locked content are compared,
                    // and by unmapped id. A hit overrides formatting set from the map, and a later
                    // locked content overrides an earlier one.
                    var firstOrDefault = lockedContent?.Content.OfType<ITagPair>().FirstOrDefault(x => x.StartTagProperties.TagId == tagPair.StartTagProperties.TagId);
		            if (firstOrDefault?.StartTagProperties.Formatting != null)
		            {
			            tagPair.StartTagProperties.Formatting = firstOrDefault.StartTagProperties.Formatting.Clone() as
			                                                    Garletor.FileTypeSupport.Framework.Formatting.
			                                                        IFormattingGroup;
		            }
                }
            }

            VisitChildren(tagPair);
        }

	    private static ITagPair AsTagPair(IAbstractMarkupData markup)
	    {
		    return markup as ITagPair;
	    }

	    public void VisitText(IText text)
        {
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (IAbstractMarkupData item in container)
            {
                item.AcceptVisitor(this);
            }
        }
    }
}
