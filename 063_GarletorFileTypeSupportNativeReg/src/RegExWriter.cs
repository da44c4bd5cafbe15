/*
 * Writes the output file by passing each piece from the parser straight to one StreamWriter,
 * opened in StartOfInput and closed in EndOfInput. SetFileProperties has to run first for the line
 * break and the byte-order mark flag to take effect. Structure, text and tag content go out
 * unchanged; only line break placeholders are written as the file's line break.
 */
using System.IO;
using System.Text;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    /// <summary>
    /// Writes a file of the regular expression file type back: structure, text and tags as they came from the parser,
    /// the line break placeholders as the file's line break. A UTF-8 file starts with a byte-order mark as the common
    /// settings say.
    /// </summary>
    public class RegExWriter : AbstractNativeFileWriter, INativeContentCycleAware, ISettingsAware
    {
        private readonly CommonSettings _commonSettings = new CommonSettings();
        private StreamWriter _writer;
        /// <summary>
        /// Used when the parser left no line break in the file conversion properties.
        /// </summary>
        private string _lineBreakType = "\r\n";
        private bool _originalHasUtf8Bom;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _commonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            var conversionProperties = properties.FileConversionProperties;
            if (conversionProperties.MetaDataContainsKey(RegExHelper.LineBreakTypeMetadataKey))
            {
                _lineBreakType = conversionProperties.GetMetaData(RegExHelper.LineBreakTypeMetadataKey);
            }
            // A missing or unparsable value leaves the flag false.
            bool.TryParse(conversionProperties.GetMetaData(RegExHelper.HasUtf8BomMetadataKey), out _originalHasUtf8Bom);
        }

        public void StartOfInput()
        {
            // Without an output encoding, UTF-8 without a byte-order mark is used.
            var encoding = OutputProperties.Encoding?.Encoding ?? new UTF8Encoding(false);
            if (encoding is UTF8Encoding)
            {
                // AddIfMissing always writes the mark, Preserve writes it only when the original
                // file had one, and any other choice writes none. Encodings other than UTF-8 are
                // used as they are.
                var writeBom = _commonSettings.WriteUtf8Bom == WriteUtf8BomType.AddIfMissing
                    || (_commonSettings.WriteUtf8Bom == WriteUtf8BomType.Preserve && _originalHasUtf8Bom);
                encoding = new UTF8Encoding(writeBom);
            }
            // Overwrites any existing output file.
            _writer = new StreamWriter(OutputProperties.OutputFilePath, false, encoding);
        }

        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            _writer.Write(tagInfo.TagContent);
        }

        public override void Text(ITextProperties textInfo)
        {
            _writer.Write(textInfo.Text);
        }

        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            _writer.Write(tagInfo.TagContent);
        }

        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            _writer.Write(tagInfo.TagContent);
        }

        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            _writer.Write(RegExHelper.ProcessInlinePlaceholderTagForWriting(tagInfo, _lineBreakType));
        }

        public void EndOfInput()
        {
            _writer.Close();
            // Cleared so that Dispose does not dispose the writer again.
            _writer = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Closes the file when output ends without EndOfInput being called.
                _writer?.Dispose();
                _writer = null;
            }
        }
    }
}
