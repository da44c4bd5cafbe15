/*
 * Undoes, for an element that closes itself, the state kept for it in several shared contexts.
 * Interrupted inline elements are restored first. The rules context then closes the element and
 * gives its id, which is used to drop its context info and, where XPath comments were kept for it,
 * its comments. The whitespace setting is popped last.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.AdvancedNesting;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
	/// <summary>
	/// Closes an element that closes itself: what the element consumer opened for it is closed
	/// again, and inline elements a structure element interrupted go on.
	/// </summary>
	public class EmptyElementConsumer : Consumer<XmlNodeMessage<EmptyElementNode>>
	{
		private readonly XmlParserContext _xmlParserContext;
		private readonly XmlParserRulesContext _parserRulesContext;
		private readonly WhitespaceHandlingContext _whitespaceHandlingContext;
		private readonly XpathCommentsContext _xpathCommentsContext;
		private readonly InterruptedElementsService _interruptedElementsService;

		public EmptyElementConsumer(XmlParserContext xmlParserContext, XmlParserRulesContext parserRulesContext,
			WhitespaceHandlingContext whitespaceHandlingContext, XpathCommentsContext xpathCommentsContext,
			InterruptedElementsService interruptedElementsService)
		{
			_xmlParserContext = xmlParserContext;
			_parserRulesContext = parserRulesContext;
			_whitespaceHandlingContext = whitespaceHandlingContext;
			_xpathCommentsContext = xpathCommentsContext;
			_interruptedElementsService = interruptedElementsService;
		}

		protected override void Consume(XmlNodeMessage<EmptyElementNode> message)
		{
			_interruptedElementsService.RestoreElementsInterruptedByCurrentNode();
			// The id returned here keys both the context info removal and the comment lookup
			// below, so the element must be closed before them.
			var id = _parserRulesContext.CloseElement();
			_xmlParserContext.RemoveContextInfo(id);
			// Comments are popped only when some are recorded for this id; the list itself is
			// discarded, only its existence matters.
			if (_xpathCommentsContext.TryGetComments(id, out List<string> _))
			{
				_xmlParserContext.PopComments();
			}
			_whitespaceHandlingContext.Pop();
		}
	}
}
