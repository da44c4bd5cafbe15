/*
 * Data holders for a term entry, its language, name/value field lists and read-only flag, plus a
 * language mapping with label, locale and a library Language value.
 */
using Garletor.Core.Globalization;
using System.Collections.Generic;

namespace Drarovex.Terminology.API.Legacy
{
    public class EntryField
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
    public class LanguageMapping
    {
        public string Language { get; set; }
        public string Label { get; set; }
        public string Locale { get; set; }
        public bool TargetOnly { get; set; }
        public Language DrarovexLanguage { get; set; }
    }
    public class TermEntry
    {
        public string Term { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// No constructor creates these lists, so they stay null until assigned.
        /// </summary>
        public List<EntryField> IndexFields { get; set; }
        public List<EntryField> TermFields { get; set; }
        public bool ReadOnly { get; set; }       
    }
}
