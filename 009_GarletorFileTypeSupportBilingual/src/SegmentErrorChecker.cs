/*
 * Checks one segment pair at a time with the tag-consistency and maximum-length checks in
 * WsXliffVerifier, passing itself in as the message reporter. Any message reported at Error level
 * becomes an exception that names the current segment and file. Verify must record the segment id
 * before running the checks, because the reporter callbacks carry no segment information.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.WsXliff
{
    internal class SegmentErrorChecker : IBilingualContentMessageReporter, IBasicMessageReporter
    {
        private string fileId;
        private string currentSegmentId;

        public SegmentErrorChecker(string fileId)
        {
            this.fileId = fileId;
        }

        public void Verify(IParagraphUnit paragraphUnit, ISegmentPair segmentPair)
        {
            // Must be set before the checks run, since throwException reads it when a check
            // reports an error.
            this.currentSegmentId = segmentPair.Properties.Id.Id;
            WsXliffVerifier.CheckTagConsistency(segmentPair, this);
            WsXliffVerifier.CheckMaxSegmentLength(paragraphUnit, segmentPair.Target, this);
        }

        #region IBasicMessageReporter implementation

        public void ReportMessage(object source, string origin, ErrorLevel level, string message, string locationDescription)
        {
            // Only errors abort; warnings and lower levels are dropped without any effect.
            if (level == ErrorLevel.Error)
                throwException(message);
        }

        public void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation)
        {
            if (level == ErrorLevel.Error)
                throwException(message);
        }

        #endregion

        private void throwException(string message)
        {
            // Format arguments are, in order, the segment id, the file id, then the checker's
            // message.
            string ex = String.Format(StringResources.SegmentVerifyError, currentSegmentId, fileId, message);
            throw new Exception(ex);
        }

    }

}
