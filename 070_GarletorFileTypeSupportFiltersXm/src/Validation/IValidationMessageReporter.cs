/*
 * Receives one validation message with its line number, line position and framework error level.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	public interface IValidationMessageReporter
	{
		void ReportMessage(int lineNumber, int linePosition, ErrorLevel errorLevel, string message);
	}
}
