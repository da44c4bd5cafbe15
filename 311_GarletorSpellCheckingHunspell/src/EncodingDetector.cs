using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Garletor.SpellChecking.Hunspell
{
    /// <summary>
    /// Reads the character encoding of a Hunspell affix file from its "SET " line, translating
    /// Hunspell encoding names into names that Encoding.GetEncoding accepts.
    /// </summary>
    class EncodingDetector
    {
        #region Encoding Name Conversion

        // interface and classes for performing the conversion between the encoding names used in the Hunspell ".aff"
        // files and the names used by the .net framework

        interface IEncodingNameConverter
        {
            bool TryConvertFromHunspell(string hunspellEncodingName, out string dotNetEncodingName);
        }

        class ConvertMicrosoftCodePageName : IEncodingNameConverter
        {
            // Hunspell specifies encoding as "microsoft-cp<n>" e.g. "microsoft-cp1252"
            // dotnet specifies encoding as windows-<n> e.g. "windows-1252"

            const string HunspellMsCpPrefix = "microsoft-cp";
            const string DotNetPrefix = "windows-";

            public bool TryConvertFromHunspell(string hunspellEncodingName, out string dotNetEncodingName)
            {
                // StartsWith here is culture-sensitive and case-sensitive, so "Microsoft-cp1252"
                // does not match and falls through to the other converters.
                if (hunspellEncodingName.StartsWith(HunspellMsCpPrefix))
                {
                    // Keeps everything after the prefix, e.g. "microsoft-cp1251" becomes
                    // "windows-1251".
                    dotNetEncodingName = DotNetPrefix + hunspellEncodingName.Substring(HunspellMsCpPrefix.Length);

                    return true;
                }
                else
                {
                    dotNetEncodingName = null;

                    return false;
                }
            }
        }

        class ConvertIsoName : IEncodingNameConverter
        {
            // Hunspell specifies encoding as "ISO<n>-<suffix>" e.g. "ISO8859-2"
            // dotnet specifies encoding as "iso-<n>-<suffix>" e.g. "iso-8859-2"

            const string HunspellIsoPrefix = "ISO";
            const string DotNetPrefix = "iso-";

            public bool TryConvertFromHunspell(string hunspellEncodingName, out string dotNetEncodingName)
            {
                // Only the upper-case "ISO" prefix matches; a lower-case "iso-8859-1" is not
                // converted and is later passed on unchanged.
                if (hunspellEncodingName.StartsWith(HunspellIsoPrefix))
                {
                    // "ISO8859-15" becomes "iso-8859-15"; the part after the prefix is copied as
                    // it stands.
                    dotNetEncodingName = DotNetPrefix + hunspellEncodingName.Substring(HunspellIsoPrefix.Length);

                    return true;
                }
                else
                {
                    dotNetEncodingName = null;

                    return false;
                }
            }
        }

        class ConvertThaiCodePageName : IEncodingNameConverter
        {
            // Hunspell specifies the Thai code page as "TIS620-2533"
            // dotnet specifies the Thai code page as "windows-874"

            const string HunspellThaiEncoding = "TIS620-2533";
            const string DotNetThaiEncoding = "windows-874";

            public bool TryConvertFromHunspell(string hunspellEncodingName, out string dotNetEncodingName)
            {
                // Exact, case-sensitive match; any other spelling of the Thai name is passed on
                // unconverted.
                if (hunspellEncodingName == HunspellThaiEncoding)
                {
                    dotNetEncodingName = DotNetThaiEncoding;

                    return true;
                }
                else
                {
                    dotNetEncodingName = null;

                    return false;
                }
            }
        }

        #endregion

        /// <summary>
        /// The trailing space means a line must read "SET" plus a space; "SET\tUTF-8" or a leading
        /// indent is not recognised.
        /// </summary>
        const string EncodingLinePrefix = "SET ";

        private readonly List<IEncodingNameConverter> _encodingNameConverters;

        public EncodingDetector()
        {
            // Order matters only where prefixes overlap; the first converter that succeeds wins
            // and the rest are skipped.
            _encodingNameConverters = new List<IEncodingNameConverter>
            {
                new ConvertMicrosoftCodePageName(),
                new ConvertIsoName(),
                new ConvertThaiCodePageName()
            };
        }

        /// <summary>
        /// Returns null when the file has no SET line or its name cannot be mapped, so callers must
        /// handle null; a missing file throws from StreamReader.
        /// </summary>
        public Encoding GetEncoding(string affixFilePath)
        {
            // The file is read with StreamReader's default UTF-8 detection; this is enough because
            // the SET line itself is plain ASCII.
            using (var streamReader = new StreamReader(affixFilePath))
            {
                string lineOfText;

                while ((lineOfText = streamReader.ReadLine()) != null)
                {
                    if (lineOfText.StartsWith(EncodingLinePrefix))
                    {
                        // Trim removes trailing whitespace and carriage returns, so "SET UTF-8  "
                        // yields "UTF-8".
                        string hunspellEncodingName = lineOfText.Substring(EncodingLinePrefix.Length).Trim();

                        // try converting from the Hunspell encoding name to the dotnet encoding name

                        string dotNetEncodingName = null;

                        foreach (var converter in _encodingNameConverters)
                        {
                            if (converter.TryConvertFromHunspell(hunspellEncodingName, out dotNetEncodingName))
                            {
                                // don't bother trying the next converter because the previous one has successfully done the encoding name conversion
                                break;
                            }
                        }

                        // if none of the encoding name converters have done the name conversion then take the dotnet encoding name to be the same as the Hunspell one

                        if (string.IsNullOrEmpty(dotNetEncodingName))
                        {
                            // Names such as "UTF-8" need no conversion because .NET already
                            // accepts them.
                            dotNetEncodingName = hunspellEncodingName;
                        }

                        // attempt to get the encoding

                        Encoding affixFileEncoding = null;

                        try
                        {
                            // GetEncoding throws ArgumentException, including
                            // NotSupportedException's base type, for unknown names; that case is
                            // mapped to a null result.
                            affixFileEncoding = Encoding.GetEncoding(dotNetEncodingName);
                        }
                        catch (System.ArgumentException)
                        {
                            // we weren't able to deduce the encoding from the SET line
                        }

                        // Only the first SET line counts; later ones are never read.
                        return affixFileEncoding;
                    }
                }
            }

            return null;
        }
    }
}
