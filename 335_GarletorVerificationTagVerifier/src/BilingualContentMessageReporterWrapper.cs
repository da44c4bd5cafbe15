/*
 * Forwards tag-verification messages to a bilingual content message reporter through a proxy. Two
 * overloads attach tag-verifier data: the wrapper's own originator, the tag verifier name as
 * origin, a message type key, plain-text copies of the source and target segments, and optionally
 * a suggestion. The caller's originator only shapes that key. The third overload passes its
 * arguments through unchanged. The suggestion is built from the item and properties factories.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Verification.TagVerifier.MessagesUi;
using Garletor.Verification.TagVerifier.Processors;
using System.Collections.Generic;

namespace Garletor.Verification.TagVerifier
{
	class BilingualContentMessageReporterWrapper : ITagVerifierMessageReporter
	{
		private readonly BilingualContentMessageReporterProxy _reporter;
		/// <summary>
		/// Sent as the originator by both data-building overloads, in place of the originator their
		/// callers pass.
		/// </summary>
		private readonly object _messageOriginator;
		private readonly IDocumentItemFactory _itemFactory;
		private readonly IPropertiesFactory _propertiesFactory;

		public BilingualContentMessageReporterWrapper(IBilingualContentMessageReporter reporter, object messageOriginator, IDocumentItemFactory itemFactory, IPropertiesFactory propertiesFactory)
		{
			_reporter = reporter != null ? new BilingualContentMessageReporterProxy(reporter) : null;
			_messageOriginator = messageOriginator;
			_itemFactory = itemFactory;
			_propertiesFactory = propertiesFactory;
		}

		/// <summary>
		/// Both segments are reduced to plain text, so the message data carries strings rather than
		/// segment objects.
		/// </summary>
		public void ReportMessage(object originator, ErrorLevel errorLevel, string errorMessage, TextLocation fromLocation, TextLocation uptoLocation, string messageType, string detailedDescription, ISegment sourceSegment, ISegment targetSegment)
		{
			_reporter.ReportMessage(_messageOriginator, StringResources.TagVerifier_Name, errorLevel, errorMessage, fromLocation, uptoLocation, 
				new TagVerifierCustomMessageData(GetMessageType(originator, messageType), detailedDescription, ProcessorHelper.GetPlainText(sourceSegment), ProcessorHelper.GetPlainText(targetSegment)));
		}

		/// <summary>
		/// Unlike the other overloads, this keeps the caller's originator and origin and adds no
		/// custom data.
		/// </summary>
		public void ReportMessage(object originator, string origin, ErrorLevel errorLevel, string errorMessage, TextLocation fromLocation, TextLocation uptoLocation)
		{
			_reporter.ReportMessage(originator, origin, errorLevel, errorMessage, fromLocation, uptoLocation);
		}

		public void ReportMessage(object originator, ErrorLevel errorLevel, string errorMessage, TextLocation fromLocation, TextLocation uptoLocation, string messageType, string detailedDescription, string suggestion, ISegment sourceSegment, ISegment targetSegment)
		{
			_reporter.ReportMessage(_messageOriginator, StringResources.TagVerifier_Name, errorLevel, errorMessage, fromLocation, uptoLocation,
				new TagVerifierCustomMessageData(GetMessageType(originator, messageType), detailedDescription, GetSuggestion(" ", suggestion), ProcessorHelper.GetPlainText(sourceSegment), ProcessorHelper.GetPlainText(targetSegment)));
		}

		/// <summary>
		/// Joins the originator's full type name and the key with a comma, so a type A.B with key
		/// "X" gives "A.B,X".
		/// </summary>
		private string GetMessageType(object originator, string messageKey)
		{
			return originator.GetType().FullName + "," + messageKey;
		}

		/// <summary>
		/// Pairs a text item holding the given content with the suggestion text; ReportMessage
		/// always passes a single space as the content.
		/// </summary>
		private KeyValuePair<IAbstractMarkupData, string> GetSuggestion(string suggestionContent, string suggestionText)
		{
			return new KeyValuePair<IAbstractMarkupData, string>(GetText(suggestionContent), suggestionText);
		}

		private IAbstractMarkupData GetText(string content)
		{
			return _itemFactory.CreateText(_propertiesFactory.CreateTextProperties(content));
		}
	}
}
