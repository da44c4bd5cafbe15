using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.JavaResource.Helpers;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// Writes a Java resource file back: structure and tags as they were read, values escaped as
    /// java.util.Properties reads them (backslashes, control characters, white space at a value's start,
    /// and, in an encoding that is not Unicode, the characters it cannot hold as \uXXXX), comments as
    /// they are. A file written in UTF-8 gets a byte-order mark as the settings say.
    /// </summary>
    internal class JavaResourceWriter : AbstractNativeFileWriter, INativeContentCycleAware, ISettingsAware
    {
        /// <summary>
        /// Only WriteUtf8Bom is read from these settings.
        /// </summary>
        private readonly CommonSettings _settings = new CommonSettings();
        /// <summary>
        /// The whole output, built up in call order; nothing reaches disk before EndOfInput.
        /// </summary>
        private readonly StringBuilder _content = new StringBuilder();
        /// <summary>
        /// May stay null; in the default UTF-8 case OutputEncoding then writes no byte-order mark.
        /// </summary>
        private IFileProperties _fileProperties;
        private bool _inComment;
        private bool _atValueStart;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
        }

        public void StartOfInput()
        {
        }

        public void EndOfInput()
        {
            Encoding encoding = OutputEncoding();
            // Only non-Unicode encodings need escaping. The escaping covers keys, comments and
            // structure as well as values.
            string content = IsUnicode(encoding) ? _content.ToString() : EscapeUnencodable(_content.ToString(), encoding);
            // FileMode.Create replaces any file already at the output path.
            using (var stream = new FileStream(OutputProperties.OutputFilePath, FileMode.Create, FileAccess.Write))
            {
                // The preamble is empty for encodings without one, such as UTF8Encoding(false), so
                // nothing extra is written then.
                byte[] preamble = encoding.GetPreamble();
                stream.Write(preamble, 0, preamble.Length);
                byte[] bytes = encoding.GetBytes(content);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        public override void ChangeContext(IContextProperties contexts)
        {
            // A value context, or a null list, turns comment mode off; any list holding the
            // comment type turns it on.
            _inComment = contexts != null && contexts.Contexts.Any(context => context.ContextType == JavaResourceParser.CommentContextType);
        }

        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            _content.Append(tagInfo.TagContent);
            // Text right after a structure tag is the start of a value, since the parser ends each
            // key and separator with one.
            _atValueStart = true;
        }

        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            _content.Append(tagInfo.TagContent);
            // A placeholder, such as a kept line continuation, counts as content, so a space after
            // it is written plain.
            _atValueStart = false;
        }

        public override void Text(ITextProperties textInfo)
        {
            string text = textInfo.Text;
            if (_inComment)
            {
                // Comment text is not escaped. Each \r\n, \r or \n becomes one space, so the text
                // cannot spill onto a new line that would be read as a key.
                _content.Append(text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' '));
                return;
            }

            // Example: a value of a space, x, a tab and y is written as a backslash and a space,
            // x, a backslash and t, and y.
            foreach (char character in text)
            {
                switch (character)
                {
                    case '\\':
                        _content.Append("\\\\");
                        break;
                    case '\t':
                        _content.Append("\\t");
                        break;
                    case '\n':
                        _content.Append("\\n");
                        break;
                    case '\r':
                        _content.Append("\\r");
                        break;
                    case '\f':
                        _content.Append("\\f");
                        break;
                    case ' ':
                        // Only a first space needs the backslash: the reader skips white space
                        // before a value but keeps it once the value has begun.
                        _content.Append(_atValueStart ? "\\ " : " ");
                        break;
                    default:
                        _content.Append(character);
                        break;
                }

                _atValueStart = false;
            }
        }

        private Encoding OutputEncoding()
        {
            Codepage codepage = OutputProperties.Encoding;
            // A missing or unsupported codepage falls back to JavaResourceEncoding.Latin1.
            Encoding encoding = codepage != null && codepage.IsSupported ? codepage.Encoding : JavaResourceEncoding.Latin1;
            // Only UTF-8 has a byte-order-mark choice; other encodings are used as given, with
            // whatever preamble they carry.
            if (encoding.CodePage != Encoding.UTF8.CodePage)
            {
                return encoding;
            }

            switch (_settings.WriteUtf8Bom)
            {
                case WriteUtf8BomType.AddIfMissing:
                    return new UTF8Encoding(true);
                case WriteUtf8BomType.RemoveIfPresent:
                    return new UTF8Encoding(false);
                default:
                    // Keeps the mark as found. The sniffer stored its flag with bool.ToString(),
                    // which equals bool.TrueString only when the source had a mark.
                    var snifferInfo = _fileProperties == null ? null : _fileProperties.FileConversionProperties.FileSnifferInfo;
                    return new UTF8Encoding(snifferInfo != null && snifferInfo.GetMetaData(JavaResourceEncoding.HasUtf8BomKey) == bool.TrueString);
            }
        }

        private static bool IsUnicode(Encoding encoding)
        {
            return EncodingHelper.IsUnicode(new Codepage(encoding));
        }

        /// <summary>
        /// Each character the encoding cannot hold as its Unicode escape.
        /// </summary>
        private static string EscapeUnencodable(string content, Encoding encoding)
        {
            // The strict copy throws, instead of substituting, on a character it cannot encode,
            // which CanEncode catches; the caller's encoding is left unchanged.
            var strict = (Encoding)encoding.Clone();
            strict.EncoderFallback = EncoderFallback.ExceptionFallback;
            var result = new StringBuilder(content.Length);
            foreach (char character in content)
            {
                if (character < 0x80 || CanEncode(strict, character))
                {
                    result.Append(character);
                }
                else
                {
                    result.Append("\\u").Append(((int)character).ToString("x4", CultureInfo.InvariantCulture));
                }
            }

            return result.ToString();
        }

        private static bool CanEncode(Encoding strict, char character)
        {
            // A lone surrogate cannot be encoded, so each half of a pair is escaped separately,
            // the form java.util.Properties reads back into one character.
            if (char.IsSurrogate(character))
            {
                return false;
            }

            try
            {
                strict.GetBytes(new[] { character });
                return true;
            }
            catch (EncoderFallbackException)
            {
                return false;
            }
        }
    }
}
