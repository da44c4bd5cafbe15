using System.Collections.Generic;
using System.Linq;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer
{
	/// <summary>
	/// The writer's state: the original document read again, the block being rewritten with the inlines it had, the
	/// inline the translated content goes into, and what waits for later paragraph units (sub-paragraph units, links
	/// to reference definitions, tag pairs split over segments).
	/// </summary>
	internal class WriterContext
	{
		private readonly Stack<ContainerInline> _inlines = new Stack<ContainerInline>();
		private readonly Dictionary<TagId, int> _autoClonedTagPairs = new Dictionary<TagId, int>();

		public MarkdownDocument Document { get; set; }

		public LeafBlock CurrentBlock { get; set; }

		/// <summary>
		/// The inlines of the current block as it was read, in document order (see
		/// <see cref="ContainerInlineExtensions.FlattenInlines"/>); placeholders name them by their index.
		/// </summary>
		public List<Inline> SourceInlines { get; set; } = new List<Inline>();

		public List<IParagraphUnit> SubParagraphUnits { get; } = new List<IParagraphUnit>();

		public List<LinkInline> LinkInlineWithReference { get; } = new List<LinkInline>();

		/// <summary>
		/// The next hard line break is written as a backslash instead of two spaces.
		/// </summary>
		public bool LineBreakIsBackslash { get; set; }

		public bool IsWritingPreview { get; set; }

		/// <summary>
		/// Adds the inline to the current one; an inline of the source block is taken out of it first.
		/// </summary>
		public void AddInline(Inline inline)
		{
			if (inline.Parent != null)
			{
				inline.Remove();
			}
			_inlines.Peek().AppendChild(inline);
		}

		/// <summary>
		/// Makes the inline the one the next inlines go into, until it is exited. It is not added anywhere.
		/// </summary>
		public void SetInlineAsCurrent(ContainerInline inline)
		{
			_inlines.Push(inline);
		}

		public void ExitCurrentInline()
		{
			_inlines.Pop();
		}

		/// <summary>
		/// Whether the sub-paragraph units name their parent tag by its id. Where tags got no id when they were
		/// read (the id is empty), a parent's sub-paragraph units are taken in the order they came instead.
		/// </summary>
		public bool SubparagrapsWithParentIdMetadataExist()
		{
			return SubParagraphUnits.Any(unit => unit.DefaultContextContainsMetadata("SubParagraphParentId") &&
			                                     !string.IsNullOrEmpty(unit.GetDefaultContextMetadata("SubParagraphParentId")));
		}

		public bool CheckIfAutoClonedTagPairIdExists(TagId tagId)
		{
			return _autoClonedTagPairs.ContainsKey(tagId);
		}

		/// <summary>
		/// Counts one more clone of the tag pair as written; the id is forgotten with its last clone.
		/// </summary>
		public void RemoveCurrentAutoClonedTagPairId(TagId tagId)
		{
			if (!_autoClonedTagPairs.TryGetValue(tagId, out var remaining))
			{
				return;
			}

			if (remaining <= 1)
			{
				_autoClonedTagPairs.Remove(tagId);
			}
			else
			{
				_autoClonedTagPairs[tagId] = remaining - 1;
			}
		}

		/// <summary>
		/// Records how many more clones of the tag pair follow; a pair with none is not recorded.
		/// </summary>
		public void UpdateOrInitAutoClonedCollection(TagId tagId, int count)
		{
			if (count > 0)
			{
				_autoClonedTagPairs[tagId] = count;
			}
			else
			{
				_autoClonedTagPairs.Remove(tagId);
			}
		}

		/// <summary>
		/// Forgets the block just written; what waits for later paragraph units stays.
		/// </summary>
		public void ResetBlock()
		{
			_inlines.Clear();
			CurrentBlock = null;
			SourceInlines = new List<Inline>();
			LineBreakIsBackslash = false;
		}
	}
}
