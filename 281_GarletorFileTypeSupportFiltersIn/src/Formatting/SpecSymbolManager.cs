using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using System.Xml;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Inx.Formatting
{
    /// <summary>
    /// This class contains helper methods for processing special symbols in text.
    /// </summary>
    internal static class SpecSymbolManager
    {
        #region Constants
        /// <summary>
        /// Marks the start of an inline AID; ProcessInlineAids searches for this and AidMarkerEnd.
        /// </summary>
        public const string AidMarkerStart = "<?AID";
        public const string AidMarkerEnd = "?>";

        public static readonly IList<string> SpecialFonts = new List<string>
                                                                     { "Webdings", "Wingdings", "Wingdings 2", "Wingdings 3" };

        public const char ForcedLineBreak = '\u2028';
        public const char DiscretionaryLineBreak = '\u200B';
        public const char EndNestedStyle = '\u0003';
        public const string EndNestedStyleName = "End Nested Style Here";

        /// <summary>
        /// Keys are the full ACE processing-instruction text, so lookups must match spacing and
        /// digits exactly.
        /// </summary>
        private static readonly IDictionary<string, string> aceTags = new Dictionary<string, string>
                                                                          {
                                                                              {"<?ACE 3?>", EndNestedStyleName},
                                                                              {"<?ACE 4?>", "Footnote number"}, 
                                                                              {"<?ACE 7?>", "Indent to Here"}, 
                                                                              {"<?ACE 8?>", "Right Indent Tab"}, 
                                                                              {"<?ACE 18?>", "Current Page Number"}, 
                                                                              {"<?ACE 19?>", "Section Marker"}, 
                                                                          };
        private static readonly Dictionary<string, string> eprefixTags = new Dictionary<string, string>()
        {
             {"e_SNpn", "Next Page Number"},
             {"e_SPpn", "Previous Page Number"},
        };

        /// <summary>
        /// Typographic characters named by e_ codes; unlike eprefixTags these become plain
        /// characters rather than named symbols.
        /// </summary>
        private static readonly IDictionary<string, char> eprefixTexts = new Dictionary<string, char>
                                                                             {
                                                                                 {"e_SDLq", '“'}, 
                                                                                 {"e_SDRq", '”'}, 
                                                                                 {"e_SSLq", '‘'}, 
                                                                                 {"e_SSRq", '’'}, 
                                                                                 {"e_SDSq", '"'}, 
                                                                                 {"e_SSSq", '\''}, 
                                                                                 {"e_SDgr", '°'}, 
                                                                                 {"e_SRTm", '®'}, 
                                                                             };

        /// <summary>
        /// Bidirectional map between characters and caret escape codes used in variable text. The
        /// same table drives both directions, so every code must be unique.
        /// </summary>
        private static IDictionary<char, string> variableCharMapping =
            new Dictionary<char, string>
        {
            {'•', "^8"}, //BULLET
            {'©', "^2"}, //COPYRIGHT SIGN
            {'…', "^e"}, //HORIZONTAL ELLIPSIS 
            {'¶', "^7"}, //PARAGRAPH MARK
            {'®', "^r"}, //REGISTERED SIGN
            {'§', "^6"}, //SECTION SIGN
            {'™', "^d"}, //TRADE MARK SIGN
            {'—', "^_"}, //EM DASH
            {'–', "^="}, //EN DASH
            {'\u2003', "^m"}, // EM SPACE
            {'\u2002', "^>"}, // EN SPACE
            {'\u200A', "^|"}, // HAIR SPACE
            {'\u2006', "^%"}, // SIX PER EM SPACE
            {'\u2009', "^<"}, // THIN SPACE
            {'\u2005', "^4"}, // FOUR PER EM SPACE
            {'\u2004', "^3"}, // THREE PER EM SPACE
            {'\u2008', "^."}, // PUNCTUATION SPACE
            {'\u2007', "^/"}, // FIGURE SPACE
            {'\u2001', "^f"}, // EM QUAD            
            {'“', "^{"}, // left double quote mark in unicode
            {'”', "^}"}, //right double quote mark in unicode
            {'‘', "^["}, //left single quote mark in unicode
            {'’', "^]"}, //right single quote mark in unicode
            {EndNestedStyle, "^h" }, // end nested style marker            
        } ;
                
        /// <summary>
        /// Characters in this table end a text run in ProcessText and become separate objects.
        /// </summary>
        public static readonly Dictionary<char, string> SpecialSymbols = new Dictionary<char, string>() {
                                                           { ForcedLineBreak,  "Forced Line Break"},
                                                           { DiscretionaryLineBreak, "Discretionary Line Break" },
                                                           { '\u200D', "ME Joiner" },
                                                           { '\u200C', "Non-joiner" },
                                                           { EndNestedStyle, EndNestedStyleName },
                                                           { '﷽', "Basmala" } };

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the name of a special character
        /// </summary>
        internal static string GetCharName(char symbol)
        {
            string specialCharName;
            SpecialSymbols.TryGetValue(symbol, out specialCharName);
            return specialCharName;
        }

        /// <summary>
        /// Tries to create an inx character symbol by looking up the symbol name in the special symbols table.
        /// </summary>
        /// <param name="name">The name to create the symbol from.</param>
        /// <returns>The created symbol or null if none could be created.</returns>
        internal static CharSymbol TryCreateSpecialSymbol(string name)
        {
            // Linear search by name; when two entries share a name, the first in enumeration order
            // wins.
            CharSymbol cs = null;
            foreach(var pair in SpecialSymbols)
                if (pair.Value == name)
                {
                    cs = new CharSymbol(pair.Key);
                    break;
                }
            return cs;
        }

        /// <summary>
        /// Determines if the char is special symbol that should be transferred as a symbol
        /// </summary>        
        /// <returns>True if a special character</returns>
        public static bool IsCharSymbol(char symbol)
        {
            return SpecialSymbols.ContainsKey(symbol);
        }

        /// <summary>
        /// Returns unescaped string.
        /// </summary>
        internal static string ConvertFromUtf8(string text)
        {
            return Uri.UnescapeDataString(text);
        }

        /// <summary>
        /// Returns escaped string.
        /// </summary>
        internal static string ConvertToUtf8(string text)
        {
            // Null becomes an empty string here, while the unescape direction passes null to
            // Uri.UnescapeDataString.
            if (text == null)
                return "";
            return Uri.EscapeDataString(text);
        }

        /// <summary>
        /// Replaces special symbols with a appropriate text 
        /// representation possible for usage as variables in IDML.
        /// This function is a counterpart of the "richTextVariableToPlainTextConverter" 
        /// in Adobe's "Util.js" file
        /// </summary>
        internal static string ConvertVariableToText(this string variable)
        {
            return ReplaceVariableSpecialSymbols(variable, false);
        }

        /// <summary>
        /// Replaces special symbol variables with a appropriate symbol.
        /// This function is a counterpart of the "plainTextVariableToRichTextConverter" 
        /// in Adobe's "Util.js" file
        /// </summary>
        internal static string ConvertTextToVariable(this string text)
        {
            return ReplaceVariableSpecialSymbols(text, true);
        }

        #endregion

        #region Private methods

        private static string ReplaceVariableSpecialSymbols(string variable, bool backwardConversion)
        {
            if (variable == null) return null;
            // Empty input is returned directly and the StringBuilder pass is skipped.
            if (variable == string.Empty) return string.Empty;            
            var temp = new StringBuilder(variable);

            // Replacements run in dictionary order. On the text-to-caret path, a '^' already in
            // the input is not escaped, so decoding can later turn literal text such as "^8" into
            // a bullet.
            foreach (var mapPair in variableCharMapping)
            {
                if (backwardConversion)
                {
                    temp.Replace(mapPair.Key.ToString(CultureInfo.InvariantCulture), mapPair.Value);
                }
                else
                {
                    temp.Replace(mapPair.Value, mapPair.Key.ToString(CultureInfo.InvariantCulture));
                }
            }

            return temp.ToString();            
        }

        /// <summary>
        /// Replaces text special symbols to inx acceptable entities.        
        /// Text is assumed to be Text stripped from any markup.
        /// </summary>
        /// <param name="text">The value to change.</param>
        /// <returns>The changed value.</returns>
        public static string ReplaceTextToSpecialSymbols(this string text)
        {                        
            // Throws on null input, unlike ReplaceSpecialSymbolsToText, which returns null.
            return text.TextToXmlTags().UnderscoreToSep().Replace("\t", "&#x9;").Replace("\n", "&#xa;");
        }

        /// <summary>
        /// Replaces special inx symbols to appropriate characters.        
        /// </summary>        
        public static string ReplaceSpecialSymbolsToText(this string text)
        {
            if (text == null)
                return null;
            var temp = new StringBuilder(text);
            // Both hex cases and carriage return become "\n". Separators and XML tags are restored
            // only after the numeric entities are decoded.
            temp.Replace("&#x9;", "\t");
            temp.Replace("&#xa;", "\n");
            temp.Replace("&#xa;", "\n");
            temp.Replace("&#xA;", "\n");
            temp.Replace("&#xd;", "\n");
            temp.Replace("&#xD;", "\n");
            return temp.ToString().SepToUnderscore().XmlTagsToText();
        }

        internal static string GetSymbolName(string symbol)
        {
            string sysmbolName = null;
            if(aceTags.TryGetValue(symbol, out sysmbolName))
                return sysmbolName;
            if(eprefixTags.TryGetValue(symbol, out sysmbolName))
                return sysmbolName;
            // Returns an empty string, not null, when the symbol is in neither table.
            return string.Empty;
        }

        internal static bool IsAceSymbol(string ace)
        {
            return aceTags.ContainsKey(ace);
        }

        internal static bool IsEPrefixSymbol(string eprefixText)
        {
            return eprefixTags.ContainsKey(eprefixText);
        }

        internal static bool IsEPrefixText(string eprefixText, out char symbol)
        {
            return eprefixTexts.TryGetValue(eprefixText, out symbol);
        }

        internal static bool IsEPrefixSymbolName(string symbolName)
        {
            return eprefixTags.ContainsValue(symbolName);
        }

        /// <summary>
        /// Helper for special symbols
        /// </summary>
        internal static SimpleObject CreateSpecSymbol(string symbolName)
        {
            // FirstOrDefault on a dictionary yields a default pair whose Key is null when nothing
            // matches, so a null key means the name was not found.
            string aceSymbol = aceTags.FirstOrDefault(e => e.Value == symbolName).Key;
            if(aceSymbol != null)
                return new Ace(aceSymbol);
            string ethingSymbol = eprefixTags.FirstOrDefault(e => e.Value == symbolName).Key;
            if(ethingSymbol != null)
                return new ESymbol(ethingSymbol);
            // The last fallback is the special-symbols table; null means the name is unknown
            // everywhere.
            return TryCreateSpecialSymbol(symbolName);
        }


        /// <summary>
        /// Process attribute content to extract symbols
        /// </summary>        
        /// <param name="text">Input text without tags</param>
        /// <returns>Collection of Csts</returns>
        internal static IEnumerable<SimpleObject> ProcessAttributeText(string text)
        {
            return null;
        }

        /// <summary>
        /// Process content to extract symbols
        /// </summary>        
        /// <param name="text">Input text without tags</param>
        /// <param name="extractDiscretionaryBreak"> Determines if discretionary break should be extracted an replace by the </param>
        /// <returns>Collection of Csts</returns>
        internal static IEnumerable<SimpleObject> ProcessText(string text, bool extractDiscretionaryBreak)
        {
            int startText = 0;
            for (int i = 0; i < text.Length; i++)
            {
                var processedChar = text[i];
                if (IsCharSymbol(processedChar))
                {
                    // Cut is given an inclusive end index i - 1, which is -1 when a symbol is the
                    // first character; the length check skips the resulting empty run.
                    string textPart = StringHelper.Cut(text, startText, i - 1);
                    if(textPart.Length > 0)
                    {
                        yield return new Text(textPart.ReplaceSpecialSymbolsToText());
                    }                                       
                    // A discretionary break that is not extracted gives null and is dropped from
                    // the output.
                    SimpleObject newObject = ProcessChar(processedChar, extractDiscretionaryBreak);
                    if(newObject != null)
                        yield return newObject;
                    startText = (i + 1);
                }
            }
            // Emits the tail that follows the last special character. Text is already dereferenced
            // in the loop, so a null string throws before this check.
            if (startText < text.Length && !string.IsNullOrEmpty(text))
            {
                yield return new Text(StringHelper.Cut(text, startText, text.Length - 1).ReplaceSpecialSymbolsToText());
            }
        }

        /// <summary>
        /// Processes inline tags obtained from specialized underlying file formats (i.e. MIF) to handle special symbols:
        /// </summary>        
        public static string ProcessInlineTag(WriterPart part, bool skipUnknownAces = false)
        {
            string result = part.TagContent;
            switch (part.TagID)
            {
                case FilterTagsEnum.Ace:
                    if (!skipUnknownAces)
                    {
                        // The value attribute is copied as it stands, without the four-digit
                        // padding used for named ACEs.
                        result = string.Format(CultureInfo.InvariantCulture, "<?AID {0}?>", StringHelper.AttributeValue(part.TagContent, "value", true));
                    }
                    break;
                case FilterTagsEnum.CharStart:                    
                    SimpleObject symbol = CreateSpecSymbol(StringHelper.AttributeValue(part.TagContent, "name", true));
                    var ace = symbol as Ace;
                    if (ace != null && !skipUnknownAces)
                    {
                       //AID stores values as 4 digit hexadecimal
                       while(ace.Value.Length < 4)
                       {
                           ace.Value = "0" + ace.Value;
                       }                                              
                       result = string.Format(CultureInfo.InvariantCulture, "<?AID {0}?>", ace.Value);                        
                    }
                    else
                    {
                       var cs = symbol as CharSymbol;
                       if (cs != null)
                       {
                            result = cs.Symbol.ToString();            
                       }
                       else if(skipUnknownAces)
                       {
                            result = string.Empty;
                       }
                    }
                    break;
                case FilterTagsEnum.SymbolStart:
                    int value;
                    string font = StringHelper.AttributeValue(part.TagContent, "font", true);
                    
                    // The value is parsed as a decimal integer and cast to char, so anything above
                    // 0xFFFF wraps.
                    if (int.TryParse(StringHelper.AttributeValue(part.TagContent, "value", true), out value))
                    {
                        CharSymbol symb;
                        if (font != null)
                        {                                                      
                            symb = new CharSymbol((char)value, font);
                        }
                        else
                        {                           
                            symb = new CharSymbol((char)value);
                        }
                        result = symb.Symbol.ToString();            
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Processes inline aids extracting them from mixed text.
        /// </summary>        
        public static IEnumerable<SimpleObject> ProcessInlineAids(this string text)
        {
            // Forced line breaks are kept as a single character so that positions in the text line
            // up with the AID search below.
            text = text.Replace("&#xa;", ForcedLineBreak.ToString()); // don't treat this as \n any more, need to base on len
            text = text.XmlTagsToText();
            int start = text.IndexOf(AidMarkerStart, StringComparison.Ordinal);
            int end = 0, textPos = 0;
            while (start >= 0)
            {
                // If a start marker has no matching "?>", end is -1, and the substring after it
                // fails.
                end = text.IndexOf(AidMarkerEnd, start, StringComparison.Ordinal );
                if(textPos != start)
                {
                    foreach (var @object in ProcessText(text.Substring(textPos, start - textPos), true))
                    {
                        yield return @object;
                    }
                }
                // The 2 is the length of AidMarkerEnd.
                textPos = end + 2;
                // The AID is turned back into ACE form so it matches the aceTags keys.
                yield return new Ace(text.Substring(start, textPos - start).Replace("AID", "ACE"));
                // Searching from end rather than textPos still works because "?>" cannot begin a
                // new "<?AID".
                start = text.IndexOf(AidMarkerStart, end, StringComparison.Ordinal );
            }
            if (text.Length > textPos)
            {
                foreach (SimpleObject @object in ProcessText(text.Substring(textPos), true))
                {
                    yield return @object;
                }
            }
        }

        /// <summary>
        /// Processes processed char returning appropriate object
        /// </summary>        
        /// <returns>Object created based on processed char. If no appropriate object found, null is returned.</returns>
        public static SimpleObject ProcessChar(char charText, bool extractDiscretionaryBreak)
        {
            // Every character other than the two break characters becomes a CharSymbol, including
            // characters that are not in SpecialSymbols.
            switch ((int)charText)
            {
                case DiscretionaryLineBreak:
                    if (extractDiscretionaryBreak)
                        return new BreakTag(charText);
                    break;
                case ForcedLineBreak:
                    // A forced line break becomes a newline Text object rather than a symbol.
                    return new Text("\n");
                //Text won't be in <gr /> - symbols should not be broken into Text even if they correspond underlying special symbols
                default:
                    return new CharSymbol(charText);
            }
            return null;
        }

        #endregion

    }
}
