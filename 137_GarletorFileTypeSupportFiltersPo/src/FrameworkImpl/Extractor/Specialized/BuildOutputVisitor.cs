using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Extractor.Specialized
{
	/// <summary>
	/// This class is a visitor implementation implemented to build output.
	/// </summary>
	internal class BuildOutputVisitor : AbstractBuildOutputVisitor
	{
		#region Visit Methods
		/// <summary>
		/// Visits item list.
		/// </summary>
		/// <param name="itemList">item list to visit.</param>
		public override void VisitItemList(IVisitable itemList)
		{
			OutputStructureTag(itemList.GetStartTagProperties());
			EnumerateContent(itemList.GetItems());
			OutputStructureTag(itemList.GetEndTagProperties());
		}

		public override void VisitHyperlink(IVisitable hyperlink)
		{
			// Hyperlinks without an id fall back to the base visit; those with one become a single
			// placeholder tag.
			if (hyperlink.Id == null)
			{
				base.VisitHyperlink(hyperlink);
				return;
			}

			OutputStructureTag(hyperlink.GetPlaceholderTagProperties());
		}

		/// <summary>
		/// Visits break.
		/// </summary>
		/// <param name="breakResource">break resource to visit.</param>
		public override void VisitBreak(IVisitable breakResource)
		{
			OutputText(breakResource.GetTextContent());
		}

		/// <summary>
		/// Visits paragraph.
		/// </summary>
		/// <param name="paragraph">paragraph to visit.</param>
		public override void VisitParagraph(IVisitable paragraph)
		{
			// Preprocessing runs before the attribute is read, so both the base path and the
			// level-type path see the preprocessed paragraph.
			paragraph.Preprocess(DocumentCollection);
			// The attribute value goes through Convert.ToBoolean with the invariant culture; a
			// missing (null) value yields false, so the paragraph takes the base path, while text
			// other than "true" or "false" throws FormatException.
			bool isLevelType = Convert.ToBoolean(
				paragraph.GetAttributeValueByName("IsLevelType"), 
				CultureInfo.InvariantCulture);
			if (!isLevelType)
			{
				base.VisitParagraph(paragraph);
				return;
			}

			AddContextInfoToCurrentContextList(paragraph.GetContextInfoProperties());
			OutputCurrentContextProperties();
			OutputStructureTag(paragraph.GetStartTagProperties());
			// Formatting end tags are written once, after the items and before the sub end tags,
			// closing the formatting that the content opened.
			OutputSubTags(paragraph.GetSubStartTagProperties());
			EnumerateContent(paragraph.GetItems());
			OutputSubTags(paragraph.GetFormattingEndTagProperties());
			OutputSubTags(paragraph.GetSubEndTagProperties());
			OutputStructureTag(paragraph.GetEndTagProperties());
			// Context info is removed only after the end tag, keeping it in force for every nested
			// item.
			RemoveCurrentContextInfo();
			
			FireOnProgress(CurrentProgress);
		}

		/// <summary>
		/// Visits comment.
		/// </summary>
		/// <param name="comment">comment to visit.</param>
		public override void VisitComment(IVisitable comment)
		{
			AddContextInfoToCurrentContextList(comment.GetContextInfoProperties());
			SetCurrentStructureContextInfo();
			OutputCurrentContextProperties();
			OutputText(comment.GetTextContent());
			RemoveCurrentContextInfo();
			// The structure context is reset after the context info is removed, reversing the
			// order in which they were set.
			ResetStructureContextInfo();
			
			FireOnProgress(CurrentProgress);
		}

		/// <summary>
		/// Visits hyperlinks.
		/// </summary>
		/// <param name="hyperlinks">hyperlinks to visit.</param>
		public override void VisitHyperlinks(IVisitable hyperlinks)
		{
			OutputStructureTag(hyperlinks.GetStartTagProperties());
			EnumerateContent(hyperlinks.GetItems());
			OutputStructureTag(hyperlinks.GetEndTagProperties());
		}
		#endregion
	}
}
