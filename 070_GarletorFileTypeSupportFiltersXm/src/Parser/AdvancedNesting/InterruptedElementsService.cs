using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.AdvancedNesting
{
	/// <summary>
	/// Keeps inline elements whole when a structure node (a structure element or a CDATA section)
	/// interrupts them: the paragraph before the interruption keeps the original tag pair (marked
	/// "Start"), and after it a copy of each interrupted tag pair or locked content is opened again
	/// in the new paragraph ("InBetween"; the copy the element ends in becomes "End"). The writer
	/// writes a start tag only for the original and an end tag only for the end copy.
	/// </summary>
	public class InterruptedElementsService
	{
		private readonly XmlParserContext _xmlParserContext;
		private readonly XmlParserRulesContext _parserRulesContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly List<InterruptionRecord> _records = new List<InterruptionRecord>();

		public InterruptedElementsService(XmlParserContext xmlParserContext, XmlParserRulesContext parserRulesContext,
			IGarletorFrameworkService garletorFrameworkService)
		{
			_xmlParserContext = xmlParserContext;
			_parserRulesContext = parserRulesContext;
			_garletorFrameworkService = garletorFrameworkService;
		}

		/// <summary>
		/// Records the inline elements open in the current paragraph, outermost first, as
		/// interrupted by the node.
		/// </summary>
		public void RecordInterruption(INodeIdentifier interruptingNodeId)
		{
			foreach (var element in GetOpenInlineElements())
			{
				if (element is ITagPair tagPair && AdvancedNestingConstants.IsOriginalOrNotInterrupted(tagPair)
					&& string.IsNullOrEmpty(tagPair.TagProperties.GetMetaData(AdvancedNestingConstants.InterruptedCloneMetaKey)))
				{
					tagPair.TagProperties.SetMetaData(AdvancedNestingConstants.InterruptedCloneMetaKey, AdvancedNestingConstants.InterruptedStartMetaValue);
				}
				_records.Add(new InterruptionRecord { InterruptedElement = element, InterruptedBy = interruptingNodeId });
			}
		}

		/// <summary>
		/// Opens copies of the elements the node interrupted in the current paragraph again.
		/// </summary>
		public void RestoreElementsInterruptedBy(INodeIdentifier interruptingNodeId)
		{
			var records = _records.Where(record => record.IsInterruptedBy(interruptingNodeId)).ToList();
			foreach (var record in records)
			{
				_records.Remove(record);
				if (record.IsTagPair())
				{
					var original = (ITagPair)record.InterruptedElement;
					var copy = _garletorFrameworkService.CreateTagPair(original.StartTagProperties.TagContent, original.EndTagProperties.TagContent);
					copy.StartTagProperties = (IStartTagProperties)original.StartTagProperties.Clone();
					copy.EndTagProperties = (IEndTagProperties)original.EndTagProperties.Clone();
					copy.TagProperties.SetMetaData(AdvancedNestingConstants.InterruptedCloneMetaKey, AdvancedNestingConstants.InterruptedInBetweenMetaValue);
					_xmlParserContext.AddAndSetAsCurrentContainer(copy);
				}
				else if (record.IsLockedContent())
				{
					_xmlParserContext.SetLockContentAsCurrentContainer(_garletorFrameworkService.CreateLockedContent());
				}
			}
		}

		/// <summary>
		/// Called when an element ends: the inline elements it interrupted go on after it.
		/// </summary>
		public void RestoreElementsInterruptedByCurrentNode()
		{
			RestoreElementsInterruptedBy(_parserRulesContext.GetCurrentElementId());
		}

		/// <summary>
		/// Called when an inline element ends: a copy it ends in is its end copy.
		/// </summary>
		public void CheckInterruptionEnding()
		{
			if (_xmlParserContext.GetCurrentContainer() is ITagPair tagPair
				&& tagPair.TagProperties.GetMetaData(AdvancedNestingConstants.InterruptedCloneMetaKey) == AdvancedNestingConstants.InterruptedInBetweenMetaValue)
			{
				tagPair.TagProperties.SetMetaData(AdvancedNestingConstants.InterruptedCloneMetaKey, AdvancedNestingConstants.InterruptedEndMetaValue);
			}
		}

		private IEnumerable<IAbstractMarkupData> GetOpenInlineElements()
		{
			var elements = new List<IAbstractMarkupData>();
			var container = _xmlParserContext.GetCurrentContainer();
			var baseContainer = _xmlParserContext.GetBaseContainer();
			while (container != null && container != baseContainer)
			{
				if (container is ITagPair tagPair)
				{
					elements.Add(tagPair);
					container = tagPair.Parent;
				}
				else if (container is ILockedContainer lockedContainer && lockedContainer.LockedContent != null)
				{
					elements.Add(lockedContainer.LockedContent);
					container = lockedContainer.LockedContent.Parent;
				}
				else
				{
					break;
				}
			}
			elements.Reverse();
			return elements;
		}
	}
}
