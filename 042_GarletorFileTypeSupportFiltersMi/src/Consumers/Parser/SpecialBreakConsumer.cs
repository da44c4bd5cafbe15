/*
 * Turns a Word break that carries a w:type attribute into a placeholder tag. The placeholder is
 * added to the current parser container. The original break markup is stored as metadata, and the
 * break name mapped from the type becomes both the display text and the type attribute of a
 * rebuilt br tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
	internal class SpecialBreakConsumer
	{
		private readonly DocxParserContext _parserContext;

		private readonly GarletorFrameworkService _framework;

		private readonly XmlTagBuilderService _xmlTagBuilderService;

		public SpecialBreakConsumer(DocxParserContext parserContext, GarletorFrameworkService framework, XmlTagBuilderService xmlTagBuilderService)
		{
			_parserContext = parserContext;
			_framework = framework;
			_xmlTagBuilderService = xmlTagBuilderService;
		}

		public virtual void Consume(Entity entity)
		{
			Attribute attributeByName = entity.GetAttributeByName("w:type");
			// A break with no w:type attribute produces nothing here and is left to other
			// handling.
			if (attributeByName.IsEmpty())
			{
				return;
			}
			// The raw w:type value is mapped to a break name through BreakConstants.BreakTags.
			// Every later step uses the mapped name, not the raw attribute value.
			string breakTypeValue = BreakConstants.BreakTags[attributeByName.Value];
			// The full original entity text is passed along so it can be kept on the placeholder's
			// metadata under the key "<w:br/>".
			string tagContent = entity.ToString();
			AddPlaceholder(breakTypeValue, tagContent);
		}

		private void AddPlaceholder(string breakTypeValue, string tagContent)
		{
			string tagContent2 = GetTagContent(breakTypeValue);
			var placeholderTag = _framework.CreatePlaceholder(tagContent2);
			placeholderTag.Properties.DisplayText = breakTypeValue;
			placeholderTag.Properties.SetMetaData("<w:br/>", tagContent);
			// Only the mapped name "page" gets SegmentationHint.Exclude, and every other break
			// type keeps the placeholder's default hint.
			if (breakTypeValue == "page")
			{
				placeholderTag.Properties.SegmentationHint = Garletor.FileTypeSupport.Framework.NativeApi.SegmentationHint.Exclude;
			}
			_parserContext.AddElementInCurrentContainer(placeholderTag);
		}

		private string GetTagContent(string tagType)
		{
			// For a mapped name such as "page", this builds an empty br tag whose type attribute
			// holds that name. The markup is built by the tag builder service.
			var attribute = _xmlTagBuilderService.BuildAttribute("type", tagType);
			return _xmlTagBuilderService.BuildTag("br", EntityType.EmptyTag, attribute);
		}
	}
}
