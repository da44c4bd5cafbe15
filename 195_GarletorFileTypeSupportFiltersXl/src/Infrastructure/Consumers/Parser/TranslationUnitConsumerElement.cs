/*
 * Starts a trans-unit when its opening element is met. It sets the trans-unit flag and records
 * whether xml:space preserve is present. It pushes the unit's css-style formatting onto the
 * inherited-formatting stack, resets the unit context and runs the attribute consumers. It then
 * assigns a paragraph unit and stores the unit's id.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Framework.Formatting;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class TranslationUnitConsumerElement : TranslationUnitConsumerBase
	{
		private readonly MarkupBuilder _builder;
		private readonly ParserProcessingContext _context;
		private readonly TranslationUnitContext _translationUnitContext;

		public TranslationUnitConsumerElement(MarkupBuilder builder, ParserProcessingContext context, TranslationUnitContext translationUnitContext, List<IConsume<XmlNodeAttributeParsed>> attributeConsumers) : base(attributeConsumers)
		{
			_builder = builder;
			_context = context;
			_translationUnitContext = translationUnitContext;
		}

		public override void Consume(XmlNodeParsed message)
		{
			if (!CanConsume(message))
			{
				return;
			}

			_context.IsProcessingTransUnit = true;

			var xmlSpacePreserveAttributeFinder = new XmlSpacePreserveAttributeFinder();
			_context.XmlSpacePreserveExistsInTransUnitElement = xmlSpacePreserveAttributeFinder.FindIn(message);
			var attributeFinder = new AttributeFinder(message);
			var cssStyle = attributeFinder.Value("css-style");
			IEnumerable<IFormattingItem> formattingItems;
			// A missing css-style, or being inside alt-trans, still pushes an empty list, so each
			// trans-unit adds exactly one entry to the stack.
			if (cssStyle == null || _context.IsProcessingAltTrans)
			{
				formattingItems = new List<IFormattingItem>();
			}
			else
			{
				var formattingConverter = new XliffFormattingConverter();
				formattingItems = formattingConverter.ConvertFromCss(cssStyle);
			}

			_builder.ContainersContext.XliffInheritedFormatting.Push(formattingItems);
			_translationUnitContext.Initialize();

			RunAttributeConsumers(message);

			// The paragraph unit is assigned only after the attribute consumers have run.
			_builder.ParagraphUnitBuilder.AssignParagraphUnit();

			// The id attribute name is matched case-sensitively, unlike the element name; without
			// an id the previous CurrentTransUnitId is left unchanged.
			var xmlNodeAttributeParsed = message.Attributes.FirstOrDefault(m => m.Name.Equals("id", StringComparison.Ordinal));
			if (xmlNodeAttributeParsed != null) _translationUnitContext.CurrentTransUnitId = xmlNodeAttributeParsed.Value;
		}
	}
}
