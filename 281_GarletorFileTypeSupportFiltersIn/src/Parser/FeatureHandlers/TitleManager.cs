/*
 * Emits table-of-contents and index table titles as structure-tag-wrapped blocks. Each block gets
 * its own context, whose default formatting merges a paragraph style with defaultTextFormatting.
 * TOC titles that arrive while defaultTextFormatting is null are queued. Once it is set, the next
 * SaveTOCTitle or ProcessIndexTableTitle flushes the queue. Each title string is split into simple
 * objects that output themselves.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
	internal class TitleManager
	{
		/// <summary>
		/// Parallel lists: index i of tocTitleStyles is the style of tocTitles[i]. Every add and
		/// remove touches both lists together.
		/// </summary>
		private IList<string> tocTitles;
		private IList<string> tocTitleStyles;
		/// <summary>
		/// Set from outside this class; null means the default formatting is not known yet, which
		/// is what triggers queuing.
		/// </summary>
		internal IFormattingGroup defaultTextFormatting;
		
		internal TitleManager()
		{
			tocTitles = new List<string>();
			tocTitleStyles = new List<string>();
		}
		
		internal void SaveTOCTitle(string tagContent, IInxParser parser)
		{
			string tocTitle = StringHelper.AttributeValue(tagContent, "tlnm", true);
			string tocTitleStyle = StringHelper.AttributeValue(tagContent, "tlsl", false);
			if (defaultTextFormatting != null)
			{
				// With formatting known, the current title is output at once, ahead of any titles
				// still queued.
				OutputTOCTitle(parser, tocTitle, tocTitleStyle);
				OutputTOCTitle(parser);
			}
			else
			{
				tocTitles.Add(tocTitle);
				tocTitleStyles.Add(tocTitleStyle);	
			}
		}
		
		internal void ProcessIndexTableTitle(IInxParser parser, string tagContent)
		{
			// Queued TOC titles are flushed first, so they precede the index title in the output.
			OutputTOCTitle(parser);
			string tlnm = StringHelper.AttributeValue(tagContent, "tlnm", true);
			string tlsl = StringHelper.AttributeValue(tagContent, "tlsl", false);
			// An index title block is written only when the tag has a tlnm attribute.
			if (tlnm != null)
			{
				IContextInfo contextInfo = GetTitleContext(parser, "Index Table Title", "ITT", 
				                          StringResources.IndexTableTitleInfo, StringResources.FileIndexTableTitleInfo, tlsl);
				OutputIndex(parser, tlnm, contextInfo);
			}
		}
		
		private void OutputTOCTitle(IInxParser parser)
		{
			// Drains from the end, so queued titles come out in reverse order. Example: A then B
			// queued gives B, then A.
			while(tocTitles.Count > 0)
			{
				IContextInfo contextInfo = GetTitleContext(parser, "Table of Contents Title", "TOC", 
				                          StringResources.TableOfContentsTitleInfo, StringResources.FileTableOfContentsTitleInfo,  tocTitleStyles.Last());
				OutputTitle(parser, "<TOCtitle", "</TOCtitle>", tocTitles.Last(), contextInfo);
				tocTitles.RemoveLast();
				tocTitleStyles.RemoveLast();
			}
		}
		
		private void OutputTOCTitle(IInxParser parser, string tocTitle, string tocStyle)
		{
				IContextInfo contextInfo = GetTitleContext(parser, "Table of Contents Title", "TOC", 
				                          StringResources.TableOfContentsTitleInfo, StringResources.FileTableOfContentsTitleInfo,  tocStyle);
				OutputTitle(parser, "<TOCtitle", "</TOCtitle>", tocTitle, contextInfo);
		}
		
		private void OutputIndex(IInxParser parser, string title, IContextInfo contextInfo)
		{
			OutputTitle(parser, "<indextitle", "</indextitle>", title, contextInfo);
		}
		
		private void OutputTitle(IInxParser parser, string startTag, string endTag, string title, IContextInfo contextInfo)
		{
			// Callers pass start tags without '>' and it is appended here, while end tags arrive
			// complete.
			IStructureTagProperties currentProperties = parser.PropertiesFactory.CreateStructureTagProperties(startTag + ">");
			parser.Output.StructureTag(currentProperties);
			
			IContextProperties propLeft = parser.PropertiesFactory.CreateContextProperties();
			propLeft.Contexts.Add(contextInfo);
			// The context change comes before the title content, so the title text is placed in
			// the title context.
			parser.Output.ChangeContext(propLeft);
			
			ProcessTitle(parser, title);

			IStructureTagProperties tocTitleEndTag = parser.PropertiesFactory.CreateStructureTagProperties(endTag);
			parser.Output.StructureTag(tocTitleEndTag);
		}
		
		private void ProcessTitle(IInxParser parser, string title)
		{
			IEnumerable<Objects.SimpleObject> storyContent = Formatting.SpecSymbolManager.ProcessInlineAids(title);
			foreach (Objects.SimpleObject currentObject in storyContent)
			{
				currentObject.Output(parser);
			}
		}
		
		private IContextInfo GetTitleContext(IInxParser parser, string title, string displayCode, string titleInfo, string contextDescription, string indexTitleFormat)
		{
			IContextInfo contextInfo = parser.PropertiesFactory.CreateContextInfo(title);
			contextInfo.DisplayCode = displayCode;
			contextInfo.DisplayName = titleInfo;
			contextInfo.Description = contextDescription;
			IFormattingGroup titleFormatting = parser.StyleManager.GetParagraphFormatting(indexTitleFormat);
			IFormattingGroup contextFormatting = null;
			// The style's group is cloned before the override so the StyleManager's group is not
			// changed. If no style is found, the default group itself is used. If both are
			// missing, DefaultFormatting stays null.
			if (titleFormatting != null)
			{
				contextFormatting = titleFormatting.Clone() as IFormattingGroup;
			}
			if (this.defaultTextFormatting != null)
			{
				if (contextFormatting != null)
				{
					contextFormatting.OverrideWith(this.defaultTextFormatting);
				}
				else
				{
					contextFormatting = this.defaultTextFormatting;
				}
			}
			contextInfo.DefaultFormatting = contextFormatting;
			return contextInfo;
		}
	}
}
