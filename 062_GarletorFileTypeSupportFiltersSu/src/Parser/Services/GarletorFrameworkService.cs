/*
 * Wraps the framework's properties and item factories behind methods that build text, tags,
 * placeholders, comments, formatting groups and subtitle paragraph units. InitializeFactories must
 * be called first, because every other method uses the stored factories, which are null until
 * then. Each subtitle paragraph unit gets a single section context carrying its start and end
 * timestamps as metadata, plus a description built from them. The line-based variant also stores
 * the source line index under "StartsAt", which GetStartLocation parses back. The TTML variant
 * sets default formatting from the node's attributes and adds the node's content items to the
 * source.
 */
using System;
using System.Drawing;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Ttml;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services
{
	/// <summary>
	/// This class is used to encapsulate the creation of instances by the various Framework factories.
	/// Preferably, all creation of framework instances are done by using the appropriate creation methods here.
	/// 
	/// In addition, some "pass-thru" methods have been added to ease unit testing.
	/// PropertyFactory has sealed member-classes (eg StartTagProperties) which makes it difficult to unit-test the client-class.
	/// This class acts as a "wrapper"/"barrier" for the PropertyFactory members.
	/// 
	/// </summary>
	public class GarletorFrameworkService
	{
		private IPropertiesFactory _propertiesFactory;
		private IDocumentItemFactory _itemFactory;

		public void InitializeFactories(IPropertiesFactory propertiesFactory,
			IDocumentItemFactory itemFactory)
		{
			_propertiesFactory = propertiesFactory;
			_itemFactory = itemFactory;
		}
		
		public IText CreateText(string text)
		{
			var textProperties = _propertiesFactory.CreateTextProperties(text);
			return _itemFactory.CreateText(textProperties);
		}

		/// <summary>
		/// Creates an unlocked paragraph unit whose context properties contain just the given
		/// context, which DefaultContext later returns as index 0.
		/// </summary>
		private IParagraphUnit CreateParagraphUnit(IContextInfo contextInfo)
		{
			var paragraphUnit = _itemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
			var contextProps = _propertiesFactory.CreateContextProperties();
			
			contextProps.Contexts.Add(contextInfo);
			paragraphUnit.Properties.Contexts = contextProps;

			return paragraphUnit;
		}

		public ICommentProperties CreateCommentProperties() => 
			_propertiesFactory.CreateCommentProperties();

		/// <summary>
		/// Every comment is attributed to the file type name with low severity.
		/// </summary>
		public IComment CreateComment(string text) => 
			_propertiesFactory.CreateComment(text, StringResources.FileTypeName, Severity.Low);

		public IParagraphUnit CreateSubtitleParagraphUnit(int startLineIndex, string sectionId, Tuple<string, string> timeStamps)
		{
			var contextInfo = CreateContextInfoForSection(sectionId, timeStamps);
			IParagraphUnit paragraphUnit = CreateParagraphUnit(contextInfo);
			// Written as invariant-culture text so that GetStartLocation can parse it back with
			// int.TryParse. The key has to stay "StartsAt" on both sides.
			paragraphUnit.DefaultContext().SetMetaData("StartsAt", startLineIndex.ToString(CultureInfo.InvariantCulture));
			
			return paragraphUnit;
		}

		public IParagraphUnit CreateSubtitleTtmlParagraphUnit(ParagraphNode paragraphNode, Tuple<string, string> timeStamps)
		{
			var converter = new FormattingGroupConverter(this);
			var formattingGroup = converter.GetFormattingGroupFromAttributes(paragraphNode.AttributesOfNode);

			IContextInfo contextInfo = CreateContextInfoForSection(paragraphNode.NodeId, timeStamps);
			IParagraphUnit paragraphUnit = CreateParagraphUnit(contextInfo);
			paragraphUnit.DefaultContext().DefaultFormatting = formattingGroup;

			// Content items are added to the source in the node's list order.
			paragraphNode.ParagraphContent.ForEach(paragraphChild => { paragraphUnit.Source.Add(paragraphChild); });

			return paragraphUnit;
		}

		private IContextInfo CreateContextInfoForSection(string sectionId, Tuple<string, string> timeStamps)
		{
			IContextInfo contextInfo = _propertiesFactory.CreateContextInfo("garletor:section");
			contextInfo.Purpose = ContextPurpose.Information;
			contextInfo.DisplayColor = Color.LightGray;
			contextInfo.DisplayCode = StringResources.SectionContextDisplayCode;

			// Example: ("00:00:01.000", "00:00:04.000") gives "00:00:01.000 --> 00:00:04.000",
			// which is stored next to the separate start and end values.
			string timeStamp = timeStamps.Item1 + " --> " + timeStamps.Item2;
			contextInfo.SetMetaData(CommonConstants.TimeStampMetadataKey, timeStamp);
			contextInfo.SetMetaData(CommonConstants.TimeStampStartMetadataKey, timeStamps.Item1);
			contextInfo.SetMetaData(CommonConstants.TimeStampEndMetadataKey, timeStamps.Item2);
			// A null sectionId selects the description format that shows only the timestamp.
			contextInfo.Description = sectionId != null
				? string.Format(CultureInfo.InvariantCulture, StringResources.SectionContextDescriptionWithSectionId, sectionId, timeStamp)
				: string.Format(CultureInfo.InvariantCulture, StringResources.SectionContextDescriptionTimeStampOnly, timeStamp);

			return contextInfo;
		}

		public ITagPair CreateTagPair(string startTag, string endTag, string displayText)
		{
			// startTag is used as a format string with {0} filled by string.Empty, so "<span{0}>"
			// becomes "<span>". Braces in startTag that do not form a valid format item make
			// string.Format throw FormatException.
			string formattedStartTag = string.Format(CultureInfo.InvariantCulture, startTag, string.Empty);
			var startProperties = CreateStartTagProperties(formattedStartTag);
			startProperties.DisplayText = displayText;
			// Only the start tag gets a segmentation hint, and both halves can be hidden.
			startProperties.SegmentationHint = SegmentationHint.Include;
			startProperties.CanHide = true;
			
			var endProperties = CreateEndTagProperties(endTag);
			endProperties.DisplayText = displayText;
			endProperties.CanHide = true;

			return CreateTagPair(startProperties, endProperties);
		}

		public ITagPair CreateTagPair(IStartTagProperties startProperties, IEndTagProperties endProperties)
		{
			return _itemFactory.CreateTagPair(startProperties, endProperties);
		}

		/// <summary>
		/// Virtual, so a subclass can supply its own formatting group.
		/// </summary>
		public virtual IFormattingGroup CreateFormattingGroup()
		{
			return _propertiesFactory.FormattingItemFactory.CreateFormatting();
		}

		public IStartTagProperties CreateStartTagProperties(string tagContent)
		{
			return _propertiesFactory.CreateStartTagProperties(tagContent);
		}

		/// <summary>
		/// A null tagContent is passed on to the factory unchanged.
		/// </summary>
		public IEndTagProperties CreateEndTagProperties(string tagContent = null)
		{
			return _propertiesFactory.CreateEndTagProperties(tagContent);
		}		

		public IPlaceholderTag CreatePlaceholder(string tagContent)
		{
			var placeholderProps = _propertiesFactory.CreatePlaceholderTagProperties(tagContent);
			return _itemFactory.CreatePlaceholderTag(placeholderProps);
		}

	}
}
