/*
 * Marks translation origins with metadata flags for text taken from a rejected version or for
 * newly inserted segments. It also stores a translation resource id on translation units as a
 * string field, whose composite form tmId||tuId is split back into a TM id and an integer TU id.
 * The remaining types are data for a termbase API: a definition that renders itself as XML,
 * entries with nested languages, terms, fields and transactions, search results with JSON names,
 * and hit objects. TermHit loads its Entry lazily from its terminology provider and falls back to
 * comparing Text when an Id is 0, while TermRecognitionHit adds markup positions and a stricter
 * equality. The connection exceptions carry the provider URI.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationResourcesApi.TM.Common
{
    /// <summary>
    /// Helpers for flagging translation origins through their metadata.
    /// </summary>
    public static class TranslationOriginUtil
    {
        #region Translation origin type: rejected version MT

        /// <summary>
        /// Key and value that together flag an origin as coming from a rejected version; the check
        /// needs both the key present and this exact value.
        /// </summary>
        public const string FromRejectedVersionKey = "GARLETOR:FromRejectedVersion";
        public const string FromRejectedVersionValue = "true";
        public const string FromRejectedVersionContextMatchTag = "TC";

        /// <summary>
        /// A segment pair with no translation origin counts as not flagged instead of throwing.
        /// </summary>
        public static bool IsFromRejectedVersion(ISegmentPairProperties properties)
        {
            return properties.TranslationOrigin != null && IsFromRejectedVersion(properties.TranslationOrigin);
        }

        public static bool IsFromRejectedVersion(ITranslationOrigin translationOrigin)
        {
            // The key is tested first, so GetMetaData is only read when the key exists; the ==
            // comparison is ordinal, so a stored "True" or "false" reads as not flagged.
            return
                translationOrigin.MetaDataContainsKey(FromRejectedVersionKey) &&
                FromRejectedVersionValue == translationOrigin.GetMetaData(FromRejectedVersionKey);
        }

        /// <summary>
        /// Writes the same key and value that the IsFromRejectedVersion overloads test, so they
        /// return true for this origin afterwards.
        /// </summary>
        public static void SetRejectedVersion(ITranslationOrigin translationOrigin)
        {
            translationOrigin.SetMetaData(FromRejectedVersionKey, FromRejectedVersionValue);
            // Since the resulting 'penalized' segment could otherwise be immediately confirmed
            translationOrigin.MatchPercent = 0;
        }

        /// <summary>
        /// Same null handling as the rejected-version check: no translation origin means not
        /// inserted.
        /// </summary>
        public static bool IsNewSegmentInserted(ISegmentPairProperties properties)
        {
            return properties.TranslationOrigin != null && IsNewSegmentInserted(properties.TranslationOrigin);
        }

        /// <summary>
        /// Uses the same key-then-value test as IsFromRejectedVersion, with the new-segment key and
        /// value.
        /// </summary>
        public static bool IsNewSegmentInserted(ITranslationOrigin translationOrigin)
        {
            return
                translationOrigin.MetaDataContainsKey(NewSegmentInsertedKey) &&
                NewSegmentInsertedValue == translationOrigin.GetMetaData(NewSegmentInsertedKey);
        }

        /// <summary>
        /// Unlike SetRejectedVersion, this leaves MatchPercent untouched.
        /// </summary>
        public static void SetNewSegmentInserted(ITranslationOrigin translationOrigin)
        {
            translationOrigin.SetMetaData(NewSegmentInsertedKey, NewSegmentInsertedValue);
        }

        #endregion

        #region Translation origin type: new segment insert

        /// <summary>
        /// Key and value read by IsNewSegmentInserted and written by SetNewSegmentInserted.
        /// </summary>
        public const string NewSegmentInsertedKey = "GARLETOR:NewSegmentInserted";
        public const string NewSegmentInsertedValue = "true";
        public const string NewSegmentInsertedTag = "TC";

        #endregion
    }

    /// <summary>
    /// Keeps a resource id in a string field named TranslationResourceID on a translation unit and
    /// parses the composite form tmId||tuId into its two parts.
    /// </summary>
    public static class TranslationResourceIdUtil
    {
        private const string TranslationResourceIdFieldName = "TranslationResourceID";

        /// <summary>
        /// Adds a new SingleStringFieldValue holding resourceId as given; it does not remove an
        /// earlier field first, which is what RemoveTranslationResourceId does.
        /// </summary>
        public static void SetTranslationResourceId(TranslationUnit tu, string resourceId)
        {
            var resourceIdFv = new SingleStringFieldValue(TranslationResourceIdFieldName)
            {
                Value = resourceId
            };
            tu.FieldValues.Add(resourceIdFv);
        }

        /// <summary>
        /// Builds the composite id that GetTranslationResourceTmAndTuId reads back, e.g. resourceId
        /// "tm1" and tuid "42" store "tm1||42". A null tu, or an empty resourceId or tuid, writes
        /// nothing.
        /// </summary>
        public static void SetTranslationResourceIdWithTuid(TranslationUnit tu, string resourceId, string tuid)
        {
            if (tu == null || string.IsNullOrEmpty(resourceId) || string.IsNullOrEmpty(tuid))
            {
                return;
            }

            SetTranslationResourceId(tu, resourceId + "||" + tuid);
        }

        public static void RemoveTranslationResourceId(TranslationUnit tu)
        {
            // Removes by the same field name that the setters write and GetTranslationResourceId
            // looks up.
            tu.FieldValues.Remove(TranslationResourceIdFieldName);
        }

        /// <summary>
        /// Takes the first field with the matching name and returns its value only if it is a
        /// SingleStringFieldValue. A null tu, a missing field, or a field of another type all give
        /// an empty string.
        /// </summary>
        public static string GetTranslationResourceId(TranslationUnit tu)
        {
            var resourceIdFv = tu?.FieldValues.FirstOrDefault(fv => fv.Name == TranslationResourceIdFieldName);
            if (resourceIdFv is SingleStringFieldValue singleString)
            {
                return singleString.Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// A unit without the field yields an empty id here, which the string overload turns into
        /// (empty, 0).
        /// </summary>
        public static (string tmId, int tuId) GetTranslationResourceTmAndTuId(TranslationUnit tu)
        {
            var translationResourceId = GetTranslationResourceId(tu);
            return GetTranslationResourceTmAndTuId(translationResourceId);
        }

        /// <summary>
        /// Splits on the two-character separator: "tm1||42" gives ("tm1", 42), "tm1" gives ("tm1",
        /// 0), and null or empty gives (empty, 0). Only the first two tokens are used, and a second
        /// token that is not an integer, including an empty one as in "tm1||", makes int.Parse
        /// throw.
        /// </summary>
        public static (string tmId, int tuId) GetTranslationResourceTmAndTuId(string resourceId)
        {
            if (string.IsNullOrEmpty(resourceId))
            {
                return (string.Empty, 0);
            }

            var tokens = resourceId.Split(new[] { "||" }, StringSplitOptions.None);
            var tuId = tokens.Length > 1 ? int.Parse(tokens[1]) : 0;
            var tmId = tokens.Length > 0 ? tokens[0] : string.Empty;

            return (tmId, tuId);
        }

        /// <summary>
        /// Collects every unit's id, including empty ones for units that are null or lack the
        /// field, then delegates to the string-array overload. A null or empty array returns
        /// (empty, null) rather than an empty list.
        /// </summary>
        public static (string, List<int>) GetTranslationUnitIds(TranslationUnit[] tus)
        {
            if (tus == null || tus.Length == 0)
            {
                return (string.Empty, null);
            }

            var translationResourceIds = new List<string>();

            foreach (var tu in tus)
            {
                translationResourceIds.Add(GetTranslationResourceId(tu));
            }

            return GetTranslationUnitIds(translationResourceIds.ToArray());
        }

        /// <summary>
        /// Gathers the TU ids in input order and takes the TM id from the first entry that has one,
        /// ignoring any different TM ids later on. For ["tmA||3", "", "tmB||5"] the result is
        /// ("tmA", [3, 5]). A null array gives (empty, null), while an empty array gives (empty,
        /// empty list).
        /// </summary>
        public static (string, List<int>) GetTranslationUnitIds(string[] translationResourceIds)
        {
            if (translationResourceIds == null)
            {
                return (string.Empty, null);
            }

            var tmId = string.Empty;
            var tuIds = new List<int>();

            foreach (var resourceId in translationResourceIds)
            {
                var tmAndTuId = GetTranslationResourceTmAndTuId(resourceId);
                var tm = tmAndTuId.Item1;
                var tuId = tmAndTuId.Item2;
                // Ids of 0, which come from entries without a separator or from empty input, are
                // left out, as are negative ids.
                if (tuId > 0)
                {
                    tuIds.Add(tuId);
                }

                if (string.IsNullOrEmpty(tmId) && !string.IsNullOrEmpty(tm))
                {
                    tmId = tm;
                }
            }

            return (tmId, tuIds);
        }
    }
}

namespace Garletor.TranslationResourcesApi.TB
{
    public class OperationResult
    {
        public bool Success { get; set; }
        public string Error { get; set; }
    }

    public class CreateTermbaseDefinition
    {
        public string Definition { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Path { get; set; }
        public string AdditionalInfo { get; set; }
    }

    public class CreateTermbaseRequest
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string Description { get; set; }

        public List<DefinitionLanguage> Languages { get; set; }
    }

    /// <summary>
    /// The setters are protected, so outside code provides fields and languages only through the
    /// constructor, which stores the sequences as given.
    /// </summary>
    public class Definition
    {
        public Definition(IEnumerable<DescriptiveField> fields, IEnumerable<DefinitionLanguage> languages)
        {
            Fields = fields;
            Languages = languages;
        }

        public IEnumerable<DescriptiveField> Fields { get; protected set; }
        public IEnumerable<DefinitionLanguage> Languages { get; protected set; }

        /// <summary>
        /// The definition as the XML of a termbase definition file: its languages (name and locale) and its
        /// descriptive fields (label, type, level, whether mandatory or multiple, and their pick list values).
        /// </summary>
        public override string ToString()
        {
            // Null Languages or Fields, and null names, locales, labels or pick lists, become
            // empty element lists or empty attributes instead of throwing. Type, Level, Mandatory
            // and Multiple are written through XAttribute's value conversion.
            return new System.Xml.Linq.XElement("termbaseDefinition",
                new System.Xml.Linq.XElement("languages", (Languages ?? Enumerable.Empty<DefinitionLanguage>()).Select(l =>
                    new System.Xml.Linq.XElement("language", new System.Xml.Linq.XAttribute("name", l.Name ?? string.Empty),
                        new System.Xml.Linq.XAttribute("locale", l.Locale?.Name ?? string.Empty)))),
                new System.Xml.Linq.XElement("fields", (Fields ?? Enumerable.Empty<DescriptiveField>()).Select(f =>
                    new System.Xml.Linq.XElement("field", new System.Xml.Linq.XAttribute("label", f.Label ?? string.Empty),
                        new System.Xml.Linq.XAttribute("type", f.Type), new System.Xml.Linq.XAttribute("level", f.Level),
                        new System.Xml.Linq.XAttribute("mandatory", f.Mandatory), new System.Xml.Linq.XAttribute("multiple", f.Multiple),
                        (f.PickListValues ?? new List<string>()).Select(v => new System.Xml.Linq.XElement("pickListValue", v)))))).ToString();
        }
    }

    public class DefinitionLanguage : ILanguage
    {
        public bool? TargetOnly { get; set; }
        public bool? IsBidirectional { get; set; }
        public string Name { get; set; }
        public CultureCode Locale { get; set; }
    }

    public class DescriptiveField
    {
        public IList<string> PickListValues { get; set; }
        public bool Mandatory { get; set; }
        public string Label { get; set; }
        public bool Multiple { get; set; }
        public FieldType Type { get; set; }
        public FieldLevel Level { get; set; }

        public bool ShowInUI { get; set; }
    }

    public class FilterDefinition
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// The constructor starts all three lists empty, so items can be added without null checks; the
    /// public setters can still replace them.
    /// </summary>
    public class Entry
    {
        public int Id { get; set; }
        public IList<EntryField> Fields { get; set; }
        public IList<EntryTransaction> Transactions { get; set; }

        public IList<EntryLanguage> Languages { get; set; }

        public bool IsForbidden { get; set; }

        public Entry()
        {
            Fields = new List<EntryField>();
            Transactions = new List<EntryTransaction>();
            Languages = new List<EntryLanguage>();
        }
    }

    /// <summary>
    /// Event arguments containing an entry.
    /// </summary>
    public class EntryEventArgs : EventArgs
    {
        /// <summary>
        /// The entry.
        /// </summary>
        public Entry Entry { get; set; }

        /// <summary>
        /// Creates new arguments.
        /// </summary>
        /// <param name="entry">The entry.</param>
        public EntryEventArgs(Entry entry)
        {
            Entry = entry;
        }
    }

    /// <summary>
    /// Fields nest recursively, so a field can carry subfields to any depth; each new field starts
    /// with an empty subfield list.
    /// </summary>
    public class EntryField
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public IList<EntryField> Fields { get; set; }

        public EntryField()
        {
            Fields = new List<EntryField>();
        }
    }

    /// <summary>
    /// ParentEntry is only a settable property: neither this constructor nor Entry fills it in.
    /// </summary>
    public class EntryLanguage : ILanguage
    {
        public string Name { get; set; }
        public CultureCode Locale { get; set; }
        public Entry ParentEntry { get; set; }

        public IList<EntryField> Fields { get; set; }

        public IList<EntryTerm> Terms { get; set; }

        public EntryLanguage()
        {
            Fields = new List<EntryField>();
            Terms = new List<EntryTerm>();
        }
    }

    /// <summary>
    /// ParentLanguage is likewise never set here or by EntryLanguage; it holds whatever the creator
    /// assigns.
    /// </summary>
    public class EntryTerm
    {
        public string Value { get; set; }
        public EntryLanguage ParentLanguage { get; set; }

        public IList<EntryTransaction> Transactions { get; set; }

        public IList<EntryField> Fields { get; set; }

        public bool IsForbidden { get; set; }

        public EntryTerm()
        {
            Fields = new List<EntryField>();
            Transactions = new List<EntryTransaction>();
        }
    }

    public class EntryTransaction
    {
        public TransactionType Type { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// Serialized as a data contract whose member names Font, Size, Style and Color come from the
    /// private constants. Through IExtensibleDataObject, ExtensionData holds members the contract
    /// does not know, so they survive a read and write round trip.
    /// </summary>
    [DataContract(Namespace = "http://www.garletor.com/editor", Name = "FontSettings")]
    public class FontSettings : IExtensibleDataObject
    {
        private const string FontName_Setting = "Font";
        private const string Size_Setting = "Size";
        private const string Style_Setting = "Style";
        private const string Color_Setting = "Color";

        public FontSettings()
        {
        }

        /// <summary>
        /// fontStyle and colorArgb are stored as plain integers, without any check or conversion.
        /// </summary>
        public FontSettings(string fontName, float fontSize, int fontStyle, int colorArgb)
        {
            Name = fontName;
            Size = fontSize;
            Style = fontStyle;
            Color = colorArgb;
        }

        [DataMember(Name = FontName_Setting)] public string Name { get; set; }

        [DataMember(Name = Size_Setting)] public float Size { get; set; }

        [DataMember(Name = Style_Setting)] public int Style { get; set; }


        [DataMember(Name = Color_Setting)] public int Color { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// The copy is built from the four values only, so ExtensionData is not carried over.
        /// </summary>
        public FontSettings Copy()
        {
            return new FontSettings(Name, Size, Style, Color);
        }
    }

    public class MarkupPosition
    {
        public int Start { get; set; }
        public int Length { get; set; }
    }

    /// <summary>
    /// Adds match positions to a SearchResult; the list starts empty rather than null.
    /// </summary>
    public class SearchMarkupResult : SearchResult
    {
        /// <summary>
        /// The positions returned from the search.
        /// </summary>
        public IList<MarkupPosition> Positions { get; set; } = new List<MarkupPosition>();


    }

    public class SearchMarkupResultWithTermbaseName : SearchMarkupResult
    {
        public string TermbaseName { get; set; }
    }

    /// <summary>
    /// In JSON, Id, Text, StartOffset and Length appear as ConceptId, Term, OffsetStart and
    /// OffsetLength; Language has no attribute and keeps its property name.
    /// </summary>
    public class SearchResult
    {
        [JsonProperty(PropertyName = "ConceptId")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "Term")]
        public string Text { get; set; } //term

        [JsonProperty(PropertyName = "Score")]
        public int Score { get; set; }
        public ILanguage Language { get; set; }

        [JsonProperty(PropertyName = "OffsetStart")]
        public int StartOffset { get; set; }

        [JsonProperty(PropertyName = "OffsetLength")]
        public int Length { get; set; }
    }

    public class SearchResultWithTermbaseName : SearchResult
    {
        public string TermbaseName { get; set; }
    }

    public class TerminologyProviderDisplayInfo
    {
        public string Name { get; set; }
        public string TooltipText { get; set; }
    }
}

namespace Garletor.TranslationResourcesApi.TB.Search
{
    /// <summary>
    /// Groups a provider with its source and target languages; TermRecognitionHit copies all three
    /// from it.
    /// </summary>
    public class TermbaseContext
    {
        public ITerminologyProvider Termbase { get; set; }
        public ILanguage SourceIndex { get; set; }
        public ILanguage TargetIndex { get; set; }
    }

    public class TermbaseData
    {
        public Guid TermbaseGuid { get; set; }
        public List<SearchResult> Terms { get; set; }
        public string Index { get; set; }
        public string LastTerm { get; set; }
        public int LastConceptId { get; set; }
    }

    /// <summary>
    /// A term found in a termbase, created either from a provider entry (FromIEntry: score 0, not
    /// matching the filter) or from plain strings (FromEntry: score 100, matching the filter).
    /// </summary>
    public class TermHit
    {
        private Entry _entry;

        public ITerminologyProvider Termbase { get; set; }
        public ILanguage SourceIndex { get; set; }
        public ILanguage TargetIndex { get; set; }
        public string TermbaseName { get; set; }
        public int Id { get; set; }
        public string Text { get; set; }
        public int Score { get; set; }

        /// <summary>
        /// On first read, fetches the entry by Id from Termbase and caches it; without a Termbase
        /// it stays null. A null result from GetEntry is not cached, so the next read asks again.
        /// Assigning the property skips the lookup entirely.
        /// </summary>
        public Entry Entry
        {
            get
            {
                if (_entry == null && Termbase != null)
                {
                    _entry = Termbase.GetEntry(Id);
                }

                return _entry;
            }
            set => _entry = value;
        }

        public bool MatchesFilter { get; set; }

        public TermHit()
        {
            Score = 0;
        }

        /// <summary>
        /// Text is the first term of the entry language that matches the culture or its parent, and
        /// is empty when there is none. SourceIndex is set to the provider's first language, not
        /// the culture passed in.
        /// </summary>
        public static TermHit FromIEntry(Entry entry, ITerminologyProvider termbase, System.Globalization.CultureInfo language)
        {
            var langTerms = GetEntryLanguage(entry, language);
            var term = langTerms?.Terms.FirstOrDefault();

            return new TermHit
            {
                Termbase = termbase,
                Id = entry.Id,
                Score = 0,
                Text = term?.Value ?? string.Empty,
                MatchesFilter = false,
                SourceIndex = termbase.GetLanguages().FirstOrDefault()
            };
        }

        private static EntryLanguage GetEntryLanguage(Entry entry, System.Globalization.CultureInfo language)
        {
            // Tries the exact locale first, then language.Parent once, e.g. fr-CA falls back to fr
            // but goes no further; Locale must be non-null on every entry language.
            var term = entry.Languages.FirstOrDefault(l => l.Locale.Equals(language));
            if (term == null && language.Parent != null)
            {
                return entry.Languages.FirstOrDefault(l => l.Locale.Equals(language.Parent));
            }

            return term;
        }

        public string SourceIndexString { get; set; }

        /// <summary>
        /// Sets SourceIndexString, the string form that Equals compares, rather than the
        /// SourceIndex language object.
        /// </summary>
        public TermHit(int score, string index, int id, string termbase, string text, bool matchesFilter)
        {
            Score = score;
            SourceIndexString = index;
            Id = id;
            TermbaseName = termbase;
            Text = text;
            MatchesFilter = matchesFilter;
        }

        /// <summary>
        /// Returns null for null or empty text, so callers get no hit at all rather than an empty
        /// one.
        /// </summary>
        public static TermHit FromEntry(string termbase, string index, int entryId, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            return new TermHit
            {
                Id = entryId,
                SourceIndexString = index,
                Score = 100,
                TermbaseName = termbase,
                Text = text,
                MatchesFilter = true
            };
        }

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// The exact type test means a TermRecognitionHit never equals a TermHit through this
        /// overload, even with identical values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != typeof(TermHit))
            {
                return false;
            }

            return Equals((TermHit)obj);
        }

        public bool Equals(TermHit obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // When either side has Id 0, hits compare by Text alone, so two hits reading "pump"
            // from different termbases are equal. Otherwise Termbase, SourceIndexString, Id and
            // Text must all match.
            if (obj.Id == 0 || Id == 0)
            {
                return Equals(obj.Text, Text);
            }

            return Equals(obj.Termbase, Termbase)
                   && Equals(obj.SourceIndexString, SourceIndexString)
                   && Equals(obj.Id, Id)
                   && Equals(obj.Text, Text);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes only Text, the one member that both branches of Equals compare.
                return Text != null ? Text.GetHashCode() : 0;
            }
        }
    }

    /// <summary>
    /// A hit located in an input text, with the positions where it occurs. Its equality also covers
    /// Score and Positions, and it compares SourceIndex rather than SourceIndexString.
    /// </summary>
    public class TermRecognitionHit : TermHit
    {
        public List<MarkupPosition> Positions { get; set; }
        public string InputText { get; set; }

        /// <summary>
        /// A null context leaves Termbase, SourceIndex and TargetIndex null, which also makes the
        /// lazy Entry property return null; MatchesFilter is always set to true.
        /// </summary>
        public TermRecognitionHit(int id, string text, int score, TermbaseContext termbaseContext, string inputText)
        {
            Positions = new List<MarkupPosition>();
            Id = id;
            Text = text;
            InputText = inputText;
            Score = score;
            if (termbaseContext != null)
            {
                SourceIndex = termbaseContext.SourceIndex;
                TargetIndex = termbaseContext.TargetIndex;
                Termbase = termbaseContext.Termbase;
            }

            MatchesFilter = true;
        }

        public override string ToString()
        {
            return Text;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!(obj is TermRecognitionHit termRecognitionHit))
            {
                return false;
            }

            return Equals(termRecognitionHit);
        }

        public bool Equals(TermRecognitionHit obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Positions is compared with object Equals, which for List<T> is reference identity,
            // so separate lists with the same positions compare unequal.
            return Equals(obj.Termbase, Termbase)
                   && Equals(obj.SourceIndex, SourceIndex)
                   && Equals(obj.Id, Id)
                   && Equals(obj.Text, Text)
                   && obj.Score == Score
                   && Equals(obj.Positions, Positions);
        }

        /// <summary>
        /// Mixes the same six members that Equals compares, multiplying by 397 and XORing at each
        /// step; unchecked lets the products wrap instead of throwing in a checked build.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = Termbase != null ? Termbase.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (SourceIndex != null ? SourceIndex.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Id.GetHashCode();
                hashCode = (hashCode * 397) ^ (Text != null ? Text.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Score;
                hashCode = (hashCode * 397) ^ (Positions != null ? Positions.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}

namespace Garletor.TranslationResourcesApi.TB.Exceptions
{
    /// <summary>
    /// Carries the address of the provider that failed. The one-argument constructor keeps the base
    /// default message, and the two-argument one passes an empty message along with the inner
    /// exception.
    /// </summary>
    public class ConnectionException : Exception
    {
        public Uri ProviderUri { get; set; }

        public ConnectionException(Uri providerUri)
        {
            ProviderUri = providerUri;
        }

        public ConnectionException(Uri providerUri, Exception innerException)
            : base(string.Empty, innerException)
        {
            ProviderUri = providerUri;
        }

        public ConnectionException(string message, Uri providerUri, Exception innerException)
            : base(message, innerException)
        {
            ProviderUri = providerUri;
        }
    }

    /// <summary>
    /// Sealed subtype for credential failures, catchable on its own or as a ConnectionException;
    /// each constructor passes the provider URI through to the base.
    /// </summary>
    public sealed class InvalidCredentialsException : ConnectionException
    {
        public InvalidCredentialsException(Uri providerUri) : base(providerUri)
        {
        }

        public InvalidCredentialsException(string message, Uri providerUri) : base(message, providerUri, null)
        {
        }

        public InvalidCredentialsException(string message, Uri providerUri, Exception innerException) : base(message, providerUri, innerException)
        {
        }
    }
}
