using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Verification.TagVerifier
{
	/// <summary>
	/// Hands the tag verifier's messages on to the framework's bilingual message reporter. The framework's reporter
	/// takes no message data of its own (340 has no such call yet), so a message with data goes on without it.
	/// </summary>
	class BilingualContentMessageReporterProxy
	{
		private readonly IBilingualContentMessageReporter _reporter;

		public BilingualContentMessageReporterProxy(IBilingualContentMessageReporter reporter)
		{
			_reporter = reporter;
		}

		public void ReportMessage(object originator, string origin, ErrorLevel errorLevel, string errorMessage, TextLocation fromLocation, TextLocation uptoLocation)
		{
			_reporter.ReportMessage(originator, origin, errorLevel, errorMessage, fromLocation, uptoLocation);
		}

		public void ReportMessage(object originator, string origin, ErrorLevel errorLevel, string errorMessage, TextLocation fromLocation, TextLocation uptoLocation, ExtendedMessageEventData extendedData)
		{
			_reporter.ReportMessage(originator, origin, errorLevel, errorMessage, fromLocation, uptoLocation);
		}
	}
}
