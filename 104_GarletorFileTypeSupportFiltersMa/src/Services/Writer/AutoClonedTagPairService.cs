/*
 * Tracks tag pairs whose start tag carries the "GARLETOR:AutoCloned" metadata, so the writer can
 * tell an opening pair from its later clones. Shared counts live in the WriterContext. The first
 * time a tag id is met, the number of other pairs in the paragraph with that id is stored. Each
 * later pair with that id calls RemoveCurrentAutoClonedTagPairId on the context, and shouldClose
 * becomes true once the context no longer reports the id. Pairs without the metadata are always
 * returned true with shouldClose set.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
	internal class AutoClonedTagPairService : IAutoClonedTagPairService
	{
		private readonly WriterContext _writerContext;

		public AutoClonedTagPairService(WriterContext writerContext)
		{
			_writerContext = writerContext;
		}

		public bool UpdateAutoClonedStatus(ITagPair tagPair, out bool shouldClose)
		{
			shouldClose = false;

			if (!tagPair.StartTagProperties.MetaDataContainsKey("GARLETOR:AutoCloned"))
			{
				shouldClose = true;
				return true;
			}

			var currentTagPairId = tagPair.TagProperties.TagId;

			// A known id means this pair is a later clone, so false is returned.
			if (_writerContext.CheckIfAutoClonedTagPairIdExists(currentTagPairId))
			{
				_writerContext.RemoveCurrentAutoClonedTagPairId(currentTagPairId);
				shouldClose = !_writerContext.CheckIfAutoClonedTagPairIdExists(currentTagPairId);

				return false;
			}

			InitializeCurrentAutoClonedTagPair(tagPair.ParentParagraph, currentTagPairId);

			return true;
		}

		public bool IsFirstAutoClonedTagPairOfGroup(ITagPair tagPair)
		{
			// GroupBy keeps first-appearance order within each group, so this is the earliest pair
			// in the paragraph with this id.
			var firstTagPair = tagPair.ParentParagraph.AllSubItems
				.OfType<ITagPair>()
				.GroupBy(t => t.TagProperties.TagId)
				.Where(t => t.Key == tagPair.TagProperties.TagId)
				.First()
				.ToList()[0];

			return firstTagPair.Equals(tagPair);
		}

		private void InitializeCurrentAutoClonedTagPair(IParagraph currentContainer, TagId tagId)
		{
			// The count excludes the pair being opened; for example, three pairs sharing an id
			// store 2.
			var count = currentContainer.AllSubItems
				.OfType<ITagPair>()
				.Count(pair => pair.TagProperties.TagId == tagId) - 1;

			_writerContext.UpdateOrInitAutoClonedCollection(tagId, count);
		}
	}
}
