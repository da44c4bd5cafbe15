using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Garletor.Core.Globalization.CultureMetadataManager;

namespace Garletor.Core.Globalization.Async.LanguageRegistry
{
    /// <summary>
    /// Singleton holding the script table read from the embedded ScriptMetadata.txt; it is filled
    /// once in the private constructor and only read afterwards.
    /// </summary>
    class ScriptMetadata
    {
        /// <summary>
        /// Just a singleton object that provides access to the cached ScriptMetadata.txt contents
        /// </summary>
        public static readonly ScriptMetadata Instance = new ScriptMetadata();

        /// <summary>
        /// Hashtable of our script metadatas, which is loaded from the embedded file ScriptMetadata.txt in constructor
        /// </summary>
        private readonly Dictionary<string, ScriptMetadataEntry> _scriptMetadatas = new Dictionary<string, ScriptMetadataEntry>();

        /// <summary>
        /// Hashtable with mappings that need to be applied to codes to make them consistent wih the CLDR definitions used elsewhere.
        /// For example in Native SLC there are conversions required to Hant, Hans and Kore to make them consistend with Hani and Hang.
        /// </summary>
        private readonly Dictionary<string, string> _codeConverter = new Dictionary<string, string>();

        /// <summary>
        /// Private constructor loads the embedded text file containing details about known scripts 
        /// </summary>
        private ScriptMetadata()
        {
            // Each key here is added to the script table as a second key for its target's entry,
            // so every target must be a Script_Code row in the file or loading throws.
            _codeConverter = new Dictionary<string, string>
            {
                {"Hans", "Hani"},
                {"Hant", "Hani"},
                {"Kore", "Hang"}
            };

            // 1. Load our raw data
            var asm = Assembly.GetExecutingAssembly();
            // The resource name is the assembly name plus the folder and file path; if the file is
            // moved or renamed, the stream comes back null and the reader constructor throws.
            using (Stream stream = asm.GetManifestResourceStream(asm.GetName().Name + ".LanguageRegistry.ScriptMetadata.txt"))     //These must exactly match the Folder.File in the project settings
            using (StreamReader reader = new StreamReader(stream))
            {
                Load(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Fetches the specified item
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ScriptMetadataEntry GetEntryFromCode(string code)
        {
            return _scriptMetadatas.TryGetValue(code, out var sc) ? sc : null;
        }

        /// <summary>
        /// Returns all metadata objects
        /// </summary>
        public IEnumerable<ScriptMetadataEntry> GetEntries()
        {
            return _scriptMetadatas.Values;
        }

        /// <summary>
        /// Returns all of the codes
        /// </summary>
        public IEnumerable<string> GetCodes()
        {
            return _scriptMetadatas.Keys;
        }


        /// <summary>
        /// Loads the script metadata from the tab separated file content
        /// </summary>
        /// <param name="content"></param>
        void Load(string content)
        {
            // Splitting on both CR and LF with empty entries removed accepts CRLF and LF files and
            // skips blank lines, so a blank line is never read as the header or as a data row.
            string[] lines = content.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            const string expectedHeader = "WR\tName\tScript_Code\tAge\tSize\tSample\tSample_Code\tOrigin Country\t~Density\tLikely Language\tLang_Code\tID Usage (UAX31)\tRTL?\tLB letters?\tShaping Req?\tIME?\tHas Case?";
            bool isHeaderLine = true;
            foreach (string line in lines)
            {
                if (isHeaderLine)
                {
                    // The header must match exactly and ordinally, because the columns below are
                    // read by fixed position: 1 is Name, 2 is Script_Code, 12 is RTL? and 16 is
                    // Has Case?.
                    if (string.CompareOrdinal(line, expectedHeader) != 0)
                        throw new CultureMetadataException("Unexpected ScriptMetadata file header: " + line);
                    isHeaderLine = false;
                }
                else
                {
                    //e.g. "CW	Cherokee	Cher	Discov	3.0	Tsalag	Chrs	United States	8200000	Cherokee	chr	Recommended	No	No	No	No	Yes"
                    string[] cols = line.Split('\t');

                    // A data row with fewer than 17 tab-separated fields throws
                    // IndexOutOfRangeException here rather than a CultureMetadataException.
                    string name = cols[1];
                    string scriptCode = cols[2];
                    string rtl = cols[12];
                    string hasCase = cols[16];

                    var item = new ScriptMetadataEntry()
                    {
                        Name = name,
                        ScriptCode = scriptCode,
                        Rtl = ToBool(rtl),
                        HasCase = ToBool(hasCase),
                    };
                    // Dictionary.Add throws on a duplicate Script_Code, so each code may appear
                    // only once in the file.
                    _scriptMetadatas.Add(scriptCode, item);
                }
            }
            // This runs after every row is loaded so that the target codes already exist; a
            // converter key that also appears in the file would throw as a duplicate.
            AddCodeMappings();
        }

        private void AddCodeMappings()
        {
            foreach (var kvp in _codeConverter)
            {
                // The alias key shares the same entry object as its target, so a lookup of "Hant"
                // returns the very instance stored under "Hani".
                _scriptMetadatas.Add(kvp.Key, _scriptMetadatas[kvp.Value]);
            }
        }

        /// <summary>
        /// Lookup the value in our hash, translate it or return as is. 
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal string GetCodeMapping(string code)
        {
            // Codes with no mapping come back unchanged, for example "Deva" stays "Deva" while
            // "Kore" becomes "Hang".
            return _codeConverter.TryGetValue(code, out var uiCharSetName) ? uiCharSetName : code;
        }

        /// <summary>
        /// Convert the string values "Yes", "No" and "n/a" to bool? (tri-state)
        /// </summary>
        /// <param name="colContent"></param>
        /// <returns></returns>
        static bool? ToBool(string colContent)
        {
            // The comparison ignores case, so "Yes", "YES" and "yes" all give true; any other
            // text, including an empty cell, throws.
            colContent = colContent.ToLowerInvariant();
            if (string.CompareOrdinal(colContent, "yes") == 0)
                return true;
            if (string.CompareOrdinal(colContent, "no") == 0)
                return false;
            if (string.CompareOrdinal(colContent, "n/a") == 0)
                return null;
            throw new CultureMetadataException("Unexpected yes/no column value: " + colContent);
        }
    }
}
