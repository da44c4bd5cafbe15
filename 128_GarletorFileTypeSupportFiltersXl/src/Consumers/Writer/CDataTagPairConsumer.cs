/*
 * Takes tag pairs whose metadata marks them as a CDATA section and adds a CDATA tag holding their
 * text to the unit builder's current container. Tag pairs marked any other way are left to other
 * consumers.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
	/// <summary>
	/// Writes the tag pair a CDATA section was read as back as a CDATA section with its text.
	/// </summary>
	internal class CDataTagPairConsumer : Consumer<AbstractMarkupDataMessage<ITagPair>>
	{
		private readonly IUnitBuilderContext _unitBuilderContext;

		public CDataTagPairConsumer(IUnitBuilderContext unitBuilderContext)
		{
			_unitBuilderContext = unitBuilderContext;
		}

		protected override bool CanConsume(AbstractMarkupDataMessage<ITagPair> message)
		{
			// Only tag pairs whose "XliffElement" metadata is exactly "CData" are accepted.
			return message.Element.TagProperties.GetMetaData("XliffElement") == "CData";
		}

		protected override void Consume(AbstractMarkupDataMessage<ITagPair> message)
		{
			// Joins the text of every text item at any depth in the pair, and drops any other
			// markup inside it. An empty pair yields "".
			var text = string.Concat(message.Element.AllSubItems.OfType<IText>().Select(item => item.Properties.Text));
			_unitBuilderContext.AddToContainer(new CDataTag(text));
		}
	}
}
