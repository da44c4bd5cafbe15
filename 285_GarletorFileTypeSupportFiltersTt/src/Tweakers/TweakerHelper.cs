using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Ttx.Tweakers
{
    /// <summary>
    /// The characters XML cannot hold (control characters, lone surrogates, U+FFFE and U+FFFF) stand in a TTX
    /// document as hexadecimal character references; the parser reads them as characters and the writer writes them
    /// back as they are, in their place.
    /// </summary>
    public static class TweakerHelper
    {
        /// <summary>
        /// Copies the file, each character XML cannot hold written as its hexadecimal character reference (such as
        /// &amp;#x1;); the copy keeps the file's encoding and byte order mark.
        /// </summary>
        public static void ConvertPlaceholdersToHexadecimalInvalidChars(string inputFilePath, string outputFilePath)
        {
            string fileContent;
            Encoding encoding;
            using (var reader = new StreamReader(inputFilePath, new UTF8Encoding(false), true))
            {
                fileContent = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
            }

            var converted = new StringBuilder(fileContent.Length);
            for (var i = 0; i < fileContent.Length; i++)
            {
                var character = fileContent[i];
                if (char.IsHighSurrogate(character) && i + 1 < fileContent.Length && char.IsLowSurrogate(fileContent[i + 1]))
                {
                    converted.Append(character).Append(fileContent[++i]);
                }
                else if (XmlConvert.IsXmlChar(character))
                {
                    converted.Append(character);
                }
                else
                {
                    converted.Append("&#x").Append(((int)character).ToString("X", CultureInfo.InvariantCulture)).Append(';');
                }
            }

            File.WriteAllText(outputFilePath, converted.ToString(), encoding);
        }
    }
}
