using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Icml.Writer
{
    /// <summary>
    /// Writes the ICML document again from what the parser sent: the markup of structure and inline tags as it was
    /// read, the text as the value of its Content element (<see cref="FrameworkToIcml"/>). The document is UTF-8.
    /// </summary>
    internal class IcmlWriter : AbstractNativeFileWriter, INativeContentCycleAware
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private StreamWriter _writer;

        public void SetFileProperties(IFileProperties properties)
        {
        }

        public void StartOfInput()
        {
            var outputFilePath = OutputProperties.OutputFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outputFilePath)));
            _writer = new StreamWriter(outputFilePath, false, Utf8);
            OutputProperties.Encoding = new Codepage(Utf8);
        }

        public void EndOfInput()
        {
            _writer.Flush();
            _writer.Close();
            _writer = null;
        }

        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            _writer.Write(tagInfo.TagContent);
        }

        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            _writer.Write(tagInfo.TagContent);
        }

        /// <summary>
        /// Tags a translator added (quick inserts) have no ICML markup; their content is written.
        /// </summary>
        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            _writer.Write(tagInfo.TagContent);
        }

        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            _writer.Write(tagInfo.TagContent);
        }

        public override void Text(ITextProperties textInfo)
        {
            _writer.Write(FrameworkToIcml.TextToXmlTags(FrameworkToIcml.EncodeSpecialSigns(textInfo.Text)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _writer?.Dispose();
                _writer = null;
            }
            base.Dispose(disposing);
        }
    }
}
