using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
namespace Garletor.Verification.TagVerifier.Processors
{
    /// <summary>
    /// Reports the same id checks as CheckTagConsistency, but under the FTS verifier name.
    /// </summary>
    internal class WSCheckTagConsistency : CheckTagConsistency
    {
        /// <summary>
        /// Add a generic FTS message
        /// </summary>
        /// <param name="message">Message to add.</param>
        /// <param name="errorLevel">Message error level</param>
        /// <param name="segment">Segment in the FTS documnet.</param>
        /// <param name="reporter">FTS message reporter</param>
        protected override void AddFtsMessage(string message, ErrorLevel errorLevel, ISegment segment, ITagVerifierMessageReporter reporter)
        {
            var start = new TextLocation(new Location(segment, true), 0);
            reporter.ReportMessage(this, StringResources.FtsTagVerifierName, errorLevel, message, start, start);
        }
    }
}
