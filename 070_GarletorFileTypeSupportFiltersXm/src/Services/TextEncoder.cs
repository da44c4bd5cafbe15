/*
 * Round-trips text through the writer's target code page, so characters that code page cannot
 * represent pass through the CharReferenceEncoderFallback and CharReferenceDecoderFallback pair,
 * and returns the result as a string.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Writer;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services {
    public class TextEncoder {
        private readonly XmlWriterContext _xmlWriterContext;

        public TextEncoder(XmlWriterContext xmlWriterContext) {
            _xmlWriterContext = xmlWriterContext;
        }

        public string EncodeText(string text) {
            // The encoding is built on every call from the current TargetEncoding, so a change to
            // the target code page takes effect on the next call.
            Encoding encoding = Encoding.GetEncoding(_xmlWriterContext.TargetEncoding.CodePage,
                new CharReferenceEncoderFallback(), new CharReferenceDecoderFallback());

            byte[] encodedBytes = encoding.GetBytes(text);
            return encoding.GetString(encodedBytes);
        }
    }
}
