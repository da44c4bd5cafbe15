/*
 * Writes the PO file to disk through one StreamWriter, opened in SetFileProperties and closed in
 * FileComplete or Dispose. SetFileProperties needs the output properties to be set beforehand, and
 * it picks the encoding, byte order mark and line break from the sniffer data. Headers are written
 * with no leading line break and with their charset rewritten to the output encoding name, while
 * every other unit is preceded by LineBreak.
 */
using System;
using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.PO.Helpers;
using Garletor.FileTypeSupport.Filters.PO.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PO.Writer
{
    internal class POWriter : BasePOWriter
    {
        private StreamWriter _target;

        protected override void WriteHeader(string rawContent, IParagraphUnit originalParagraphUnit)
        {
            var replacedContent = EncodingHelper.ReplaceEncoding(rawContent, NativeFileProperties.Encoding.Name);
            _target.Write(replacedContent);
        }

        protected override void WriteInvalidContainer(string rawContent, IParagraphUnit originalParagraphUnit)
        {
            _target.Write(LineBreak);
            _target.Write(rawContent);
        }

        protected override void WriteParagraph(POContainerProperties container, IParagraphUnit originalParagraphUnit)
        {
            _target.Write(LineBreak);
            _target.Write(container.MergeField());
        }

        public override void Complete()
        {
        }

        public override void FileComplete()
        {
            _target.Close();
            _target.Dispose();
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            var fileConversionProperties = fileInfo.FileConversionProperties;
            var originalEncoding = fileConversionProperties.OriginalEncoding.Encoding;
            var outputEncoding = EncodingHelper.GetTargetEncoding(NativeFileProperties, fileConversionProperties);
            // Guards against a null result from GetTargetEncoding by trying the original encoding
            // and then UTF-8.
            var targetEncoding = outputEncoding ?? originalEncoding ?? Encoding.UTF8;

            // The two-argument StreamWriter writes UTF-8 without a byte order mark, so a source
            // sniffed as having none stays without one, whereas passing a UTF-8 encoding that has
            // a preamble, such as Encoding.UTF8, would emit one.
            if (targetEncoding.IsUtf8() && fileConversionProperties.FileSnifferInfo.GetMetaData("hasUTF8BOM") == "false")
            {
                _target = new StreamWriter(NativeFileProperties.OutputFilePath, false);
            }
            else
            {
                _target = new StreamWriter(NativeFileProperties.OutputFilePath, false, targetEncoding);
            }
            if (fileConversionProperties.FileSnifferInfo.MetaDataContainsKey("LineBreakType"))
            {
                // The sniffed line break replaces the default so rewritten entries match the
                // source file.
                LineBreak = fileConversionProperties.FileSnifferInfo.GetMetaData("LineBreakType");
            }
        }

        public override void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
            // Proposes the original encoding when it is valid and supported, and UTF-8 otherwise.
            var encoding = EncodingHelper.DetermineTargetEncoding(fileProperties);
            proposedFileInfo.Encoding = new Codepage(encoding);
        }

        #region IDisposable implementation

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            // Closing is skipped when the writer was never opened or is already disposed; setting
            // _target to null makes repeated Dispose calls do nothing.
            if (!disposing || _target == null)
            {
                return;
            }
            _target.Close();
            _target.Dispose();
            _target = null;
        }
    }
}
