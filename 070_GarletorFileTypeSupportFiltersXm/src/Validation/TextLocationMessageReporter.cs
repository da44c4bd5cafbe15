/*
 * Turns a validator message given as a line and column into a native text location report, using
 * the same point as start and end and "XML Validator" as the source name.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	public class TextLocationMessageReporter : IValidationMessageReporter
	{
		private readonly INativeTextLocationMessageReporter _messageReporter;

		public TextLocationMessageReporter(INativeTextLocationMessageReporter messageReporter)
		{
			_messageReporter = messageReporter;
		}

		public void ReportMessage(int lineNumber, int linePosition, ErrorLevel errorLevel, string message)
		{
			var start = new NativeTextLocation(lineNumber, linePosition);
			var end = new NativeTextLocation(lineNumber, linePosition);
			_messageReporter.ReportMessage(this, "XML Validator", errorLevel, message, start, end);
		}
	}
}
