using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Text
{
	/// <summary>
	/// Adds text to the current paragraph where it is translated, or where it stands in an inline
	/// element (which locks it when it is not translated). Other text stays in the native file.
	/// </summary>
	public class TextConsumer : Consumer<XmlNodeMessage<TextNode>>
	{
		private readonly XmlParserContext _xmlParserContext;
		private readonly XmlParserRulesContext _parserRulesContext;
		private readonly TextMarkupBuilder _textMarkupBuilder;

		public TextConsumer(XmlParserContext xmlParserContext, XmlParserRulesContext parserRulesContext, TextMarkupBuilder textMarkupBuilder)
		{
			_xmlParserContext = xmlParserContext;
			_parserRulesContext = parserRulesContext;
			_textMarkupBuilder = textMarkupBuilder;
		}

		protected override bool CanConsume(XmlNodeMessage<TextNode> message)
		{
			return _parserRulesContext.HasOpenElements()
				&& (_parserRulesContext.HasTranslatableParent() || _parserRulesContext.IsCurrentElementInline());
		}

		protected override void Consume(XmlNodeMessage<TextNode> message)
		{
			foreach (var item in _textMarkupBuilder.Build(message.XmlNode.Value))
			{
				_xmlParserContext.AddToCurrentContainer(item);
			}
			_xmlParserContext.SetNodeIdForCurrentStructure(message.XmlNode.Id);
		}
	}
}
