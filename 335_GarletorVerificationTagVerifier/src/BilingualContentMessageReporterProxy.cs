using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Verification.TagVerifier
{
	/// <summary>
	/// Hands the tag verifier's messages on to the framework's bilingual message reporter, with their message data where
	/// the reporter takes it (a reporter that takes none gets the message alone).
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
			if (_reporter is IBilingualContentMessageReporterWithExtendedData extendedReporter)
			{
				extendedReporter.ReportMessage(originator, origin, errorLevel, errorMessage, fromLocation, uptoLocation, extendedData);
				return;
			}
			_reporter.ReportMessage(originator, origin, errorLevel, errorMessage, fromLocation, uptoLocation);
		}
	}
}
