using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Verification.TermVerifier
{
    /// <summary>
    /// Reports the term verifier's messages for a segment pair, with or without a text range, and hands
    /// out the reporter for messages sent directly.
    /// </summary>
    internal interface ITermVerifierMessageService
    {
        IBilingualContentMessageReporter MessageReporter { get; }

        void AddMessage(string message, ErrorLevel errorLevel, TextLocation fromLocation, TextLocation uptoLocation, ISegment source, ISegment target);

        void AddMessage(string message, ErrorLevel errorLevel, ISegment source, ISegment target);
    }
}
