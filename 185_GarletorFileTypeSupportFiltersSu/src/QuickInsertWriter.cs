/*
 * Turns the tags inside a translated SubRip paragraph back into the format's own markup. Each
 * start tag is pushed onto a stack, and each end tag pops it. The popped start tag's quick-insert
 * id then chooses the output tag from a fixed bold, italic and underline table. Tags that are not
 * quick inserts, or have no table entry, give null. ParagraphUnitStart must run at each paragraph
 * so that the stack starts empty.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.Integration.QuickInserts;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.SubRip
{
	internal class QuickInsertWriter
	{
		private readonly IQuickInsertDefinitionsManager _quickInsertsDefinitions = new QuickInsertDefinitionsManager();
		/// <summary>
		/// Start tags still open in the current paragraph. InlineEndTag reads this stack to find
		/// what each end tag closes, so the order of calls must be strictly nested.
		/// </summary>
		private Stack<IStartTagProperties> _openedTags = new Stack<IStartTagProperties>();

		#region TagMapping
		private static readonly IReadOnlyDictionary<QuickInsertIds, TagPair> TagMapping = new Dictionary<QuickInsertIds, TagPair>
	   	                                                                              	{
	   	                                                                              		// Map QuickInserts Enum to Start/End TagPairs
	   	                                                                              		[QuickInsertIds.qBold] = CreateTagPair("<b>","</b>","b"), 
															[QuickInsertIds.qItalic] = CreateTagPair("<i>","</i>","i"), 
															[QuickInsertIds.qUnderline] = CreateTagPair("<u>","</u>","u")
	   	                                                                              	};
		#endregion

		/// <summary>
		/// Pushes every start tag, not only mapped ones, so each later end tag pops the start it
		/// actually closes. For example, a start tag with id qItalic returns "&lt;i&gt;", while an
		/// unknown id returns null but is still pushed.
		/// </summary>
		public IStartTagProperties InlineStartTag(IStartTagProperties tagInfo)
		{
			// Record opened tags for matching up open/closed pairs (can't count on it; translators can switch tags)
			_openedTags.Push(tagInfo);

			QuickInsertIds quickInsertId;

			// this tag is a quickinsert?
			if (_quickInsertsDefinitions.TryParseQuickInsertId(tagInfo.TagId.Id, out quickInsertId))
			{
				// convert inline start tag to our format's start tag.
				IStartTagProperties startTag = TagMapping.ContainsKey(quickInsertId) ? TagMapping[quickInsertId].StartTag : null;
				if (startTag != null)
				{
					return startTag;
				}
			}
			return null;
		}

		/// <summary>
		/// The end tag's own id is ignored, and the output comes from the popped start tag. For
		/// example, pushing qBold and then closing it gives "&lt;/b&gt;". If no start tag is open,
		/// Stack.Pop throws InvalidOperationException.
		/// </summary>
		public IEndTagProperties InlineEndTag(IEndTagProperties tagInfo)
		{
			// Return the matching end tag
			IStartTagProperties startTag = _openedTags.Pop();

			QuickInsertIds quickInsertId;

			// this was a quick insert?
			if (_quickInsertsDefinitions.TryParseQuickInsertId(startTag.TagId.Id, out quickInsertId))
			{
				// convert inline end tag to our format's end tag.
				IEndTagProperties endTag = TagMapping.ContainsKey(quickInsertId) ? TagMapping[quickInsertId].EndTag : null;
				if (endTag != null)
				{
					return endTag;
				}
			}
			return null;
		}

		/// <summary>
		/// Drops any tags left open by the previous paragraph, so they cannot pair with end tags in
		/// this one.
		/// </summary>
		public void ParagraphUnitStart()
		{
			_openedTags = new Stack<IStartTagProperties>();
		}

		protected static TagPair CreateTagPair(string startTagContent, string endTagContent, string displayText, Framework.Formatting.IFormattingGroup formatting = null)
		{
			var startTag = new StartTagProperties
			{
				TagContent = startTagContent,
				Formatting = formatting,
				CanHide = true,
				DisplayText = displayText,
				IsSoftBreak = false,
				IsWordStop = false
			};
			// The end tag copies the hide, display, soft-break and word-stop flags from its start
			// tag, so both halves of a pair behave alike. Formatting is set only on the start tag.
			var endTag = new EndTagProperties
			{
				TagContent = endTagContent,
				CanHide = startTag.CanHide,
				DisplayText = startTag.DisplayText,
				IsSoftBreak = startTag.IsSoftBreak,
				IsWordStop = startTag.IsWordStop
			};
			return new TagPair(startTag, endTag);
		}

		/// <summary>
		/// Keeps the start and end halves of one mapped tag together for the lookups in TagMapping.
		/// </summary>
		protected class TagPair
		{
			public IStartTagProperties StartTag { get; }
			public IEndTagProperties EndTag { get; }

			public TagPair(IStartTagProperties startTag, IEndTagProperties endTag)
			{
				StartTag = startTag;
				EndTag = endTag;
			}
		}
	}
}
