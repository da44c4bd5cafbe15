/*
 * A contract for a check that takes one QASegmentPair and returns a bool, and maps a message key
 * to a message type string.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Verification.QAChecker.MessagesUI;
using File = System.IO.File;

namespace Garletor.Verification.QAChecker.Processors
{
    interface IQAProcessor
    {
        bool Process(QASegmentPair currentPair);
        string GetMessageType(string messageKey);
    }
}
