/*
 * Turns the markup of a translated paragraph into the text of one SpreadsheetML si element.
 * CollectRuns walks the markup tree depth first, carrying a Run that holds the formatting and
 * metadata of the enclosing tag pairs. It yields one Run for each text or placeholder.
 * MergeAdjacentRuns then drops the empty runs and joins neighbours whose properties match. Build
 * writes a single t element or a sequence of r elements. Each r gets an rPr made from its run's
 * formatting entries and font metadata. All markup is composed as strings, with the given
 * namespace prefix put on every element name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Markup;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings
{
    /// <summary>
    /// Builds the string item (si) of a translated cell: its text as one t element when nothing in
    /// it is formatted apart, else a run (r) for each piece of text with the run properties (rPr)
    /// of the content formatting tag pairs around it. Placeholders give back what they stand for;
    /// deleted revisions are left out.
    /// </summary>
    internal class SharedStringItemBuilder
    {
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;
        /// <summary>
        /// Sets the order in which the child elements of each rPr are written.
        /// </summary>
        private readonly FormattingEntityOrderingComparer _formattingEntityOrderingComparer;
        /// <summary>
        /// Gives the prefix that the shared strings part's namespace map uses for SpreadsheetML.
        /// </summary>
        private readonly MarkupWriterContext _markupWriterContext;

        public SharedStringItemBuilder(XlsxTextConversionService xlsxTextConversionService,
            TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter, FormattingEntityOrderingComparer formattingEntityOrderingComparer,
            MarkupWriterContext markupWriterContext)
        {
            _xlsxTextConversionService = xlsxTextConversionService;
            _textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
            _formattingEntityOrderingComparer = formattingEntityOrderingComparer;
            _markupWriterContext = markupWriterContext;
        }

        /// <summary>
        /// The paragraph unit's properties are those of the cell's unit; its default formatting is
        /// the cell's own, which the cell keeps, so runs carry only what their tag pairs add.
        /// </summary>
        public string Build(SharedStringItemInfo sharedStringItemInfo, IParagraphUnitProperties paragraphUnitProperties)
        {
            // The prefix comes from the namespace map of the shared strings part.
            return Build(sharedStringItemInfo, paragraphUnitProperties, _markupWriterContext.SharedStringsXmlNamespaceMap.GetPrefixForSpreadsheetMLNamespace());
        }

        /// <summary>
        /// The item with its elements under the prefix the part being written gives the
        /// SpreadsheetML namespace (none where it is the default namespace).
        /// </summary>
        public string Build(SharedStringItemInfo sharedStringItemInfo, IParagraphUnitProperties paragraphUnitProperties, string namespacePrefix)
        {
            var runs = new List<Run>();
            // Collection starts from an empty Run, so text outside every tag pair carries no
            // formatting.
            CollectRuns(sharedStringItemInfo.Markup, new Run(), runs);
            // Merging before the plain check removes empty runs. A run with no text therefore
            // cannot force r elements by itself.
            runs = MergeAdjacentRuns(runs);

            var builder = new StringBuilder(StartTag("si", namespacePrefix));
            // All is true for an empty list, so an item with no text becomes an si holding one
            // empty t element. Plain runs "Hello " and "World" become a single t with "Hello
            // World".
            if (runs.All(run => run.IsPlain))
            {
                AppendText(builder, string.Concat(runs.Select(run => run.Text)), namespacePrefix);
            }
            else
            {
                foreach (var run in runs)
                {
                    builder.Append(StartTag("r", namespacePrefix));
                    AppendRunProperties(builder, run, namespacePrefix);
                    AppendText(builder, run.Text, namespacePrefix);
                    builder.Append(EndTag("r", namespacePrefix));
                }
            }

            return builder.Append(EndTag("si", namespacePrefix)).ToString();
        }

        /// <summary>
        /// The current run is never changed: Within, WithText and WithPlaceholder each return a
        /// copy. Formatting picked up inside one tag pair therefore does not reach its siblings.
        /// </summary>
        private void CollectRuns(IEnumerable<IAbstractMarkupData> markup, Run current, List<Run> runs)
        {
            foreach (var item in markup)
            {
                switch (item)
                {
                    case IText text:
                        runs.Add(current.WithText(_xlsxTextConversionService.ConvertBackward(text.Properties.Text)));
                        break;
                    case ITagPair tagPair:
                        // The tag pair's content is walked with its start tag formatting layered
                        // over the current run's. Where the same formatting name appears, the
                        // inner value replaces the outer one.
                        CollectRuns(tagPair, current.Within(tagPair.StartTagProperties), runs);
                        break;
                    case IPlaceholderTag placeholder:
                        runs.Add(current.WithPlaceholder(placeholder, PlaceholderText(placeholder)));
                        break;
                    case IRevisionMarker revisionMarker:
                        // Deleted and feedback-deleted revisions are dropped together with their
                        // content. Other revisions add their content with the surrounding
                        // formatting.
                        if (revisionMarker.Properties.RevisionType != RevisionType.Delete &&
                            revisionMarker.Properties.RevisionType != RevisionType.FeedbackDeleted)
                        {
                            CollectRuns(revisionMarker, current, runs);
                        }
                        break;
                    case ILockedContent lockedContent:
                        CollectRuns(lockedContent.Content, current, runs);
                        break;
                    // Cases are matched in order, so the general container case comes after the
                    // specific kinds. Markup matching no case adds nothing.
                    case IAbstractMarkupDataContainer container:
                        CollectRuns(container, current, runs);
                        break;
                }
            }
        }

        /// <summary>
        /// The escape of a hyphen (_x001E_, _x001F_) is written as it is; the character a
        /// symbol or special character placeholder stands for is escaped like text.
        /// </summary>
        private string PlaceholderText(IPlaceholderTag placeholder)
        {
            if (placeholder.Properties.MetaDataContainsKey(QuickTagMetadataRepository.ExcelTextMetaKey))
            {
                return placeholder.Properties.GetMetaData(QuickTagMetadataRepository.ExcelTextMetaKey);
            }

            // Without the Excel text metadata, the placeholder's extracted text is converted
            // backward like ordinary text.
            return _xlsxTextConversionService.ConvertBackward(_textToAbstractMarkupDataConverter.ExtractText(placeholder));
        }

        private static List<Run> MergeAdjacentRuns(List<Run> runs)
        {
            var merged = new List<Run>();
            // Runs with null or empty text are skipped before comparing. For example, bold "A",
            // italic "", bold "B" merge into one bold run "AB".
            foreach (var run in runs.Where(run => !string.IsNullOrEmpty(run.Text)))
            {
                if (merged.Count > 0 && merged[merged.Count - 1].HasSamePropertiesAs(run))
                {
                    // WithText returns a copy, so the last list slot is replaced rather than
                    // changed in place.
                    merged[merged.Count - 1] = merged[merged.Count - 1].WithText(merged[merged.Count - 1].Text + run.Text);
                    continue;
                }

                merged.Add(run);
            }

            return merged;
        }

        /// <summary>
        /// The text of the runs is already as the part holds it.
        /// </summary>
        private static void AppendText(StringBuilder builder, string text, string namespacePrefix)
        {
            // xml:space="preserve" keeps leading and trailing spaces of the run text.
            builder.Append("<").Append(XmlTags.BuildFullName("t", namespacePrefix)).Append(" xml:space=\"preserve\">").Append(text).Append(EndTag("t", namespacePrefix));
        }

        private void AppendRunProperties(StringBuilder builder, Run run, string namespacePrefix)
        {
            // Formatting entries are added first. AddValueEntity then adds a metadata element only
            // if no element of that name is present, so a formatting value wins over metadata.
            var properties = new List<Entity>();
            foreach (var item in run.Formatting)
            {
                var entity = FormattingEntity(item.Key, item.Value);
                if (entity != null)
                {
                    properties.Add(entity);
                }
            }

            // The family comes from tag pair metadata first and falls back to the family a
            // placeholder carried.
            AddValueEntity(properties, "family", run.GetMetadata(CfTagPairBuilder.FontFamilyMetaKey) ?? run.GetMetadata("family"));
            AddValueEntity(properties, "scheme", run.GetMetadata(CfTagPairBuilder.FontSchemeMetaKey));
            AddValueEntity(properties, "charset", run.GetMetadata(CfTagPairBuilder.FontCharSetMetaKey) ?? run.GetMetadata("charset"));
            if (!run.Formatting.ContainsKey(FontName.Name))
            {
                // A placeholder's name metadata supplies rFont only when no font name formatting
                // is present.
                AddValueEntity(properties, "rFont", run.GetMetadata("name"));
            }

            // A run that is not plain can still end up with nothing to write, for example when its
            // formatting names are all unknown. Its r element then has no rPr.
            if (properties.Count == 0)
            {
                return;
            }

            properties.Sort(_formattingEntityOrderingComparer);
            // The filter tests only the prefix. Every entity is renamed when a prefix is given,
            // and none is renamed otherwise.
            foreach (var entity in properties.Where(entity => !string.IsNullOrEmpty(namespacePrefix)))
            {
                entity.ChangeName(XmlTags.BuildFullName(entity.LocalName, namespacePrefix));
            }

            builder.Append(StartTag("rPr", namespacePrefix)).Append(string.Concat(properties.Select(entity => entity.ToString()))).Append(EndTag("rPr", namespacePrefix));
        }

        private static Entity FormattingEntity(string formattingName, string value)
        {
            // Formatting names not listed here give null and are left out of rPr.
            switch (formattingName)
            {
                case Bold.Name:
                    return BooleanEntity("b", value);
                case Italic.Name:
                    return BooleanEntity("i", value);
                case Strikethrough.Name:
                    return BooleanEntity("strike", value);
                case Underline.Name:
                    // Only a true value gives a plain u element; any other value is written as u
                    // with val="none".
                    return IsTrue(value) ? new EntityBuilder().EmptyTag("u").Build() : ValueEntity("u", "none");
                case TextPosition.Name:
                    // The value is compared with the enum's names. Anything other than Superscript
                    // or Subscript is written as baseline.
                    return ValueEntity("vertAlign", value == TextPosition.SuperSub.Superscript.ToString() ? "superscript"
                        : value == TextPosition.SuperSub.Subscript.ToString() ? "subscript" : "baseline");
                case FontSize.Name:
                    return ValueEntity("sz", value);
                case FontName.Name:
                    return ValueEntity("rFont", value);
                case TextColor.Name:
                    // The value is parsed by the Color type converter under the invariant culture.
                    // ToArgb is then written as eight hex digits, alpha first; for example, "Red"
                    // gives FFFF0000.
                    var color = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(null, CultureInfo.InvariantCulture, value);
                    return new EntityBuilder().EmptyTag("color").AddAttribute("rgb", color.ToArgb().ToString("X8", CultureInfo.InvariantCulture)).Build();
                default:
                    return null;
            }
        }

        private static string StartTag(string localName, string namespacePrefix)
        {
            return "<" + XmlTags.BuildFullName(localName, namespacePrefix) + ">";
        }

        private static string EndTag(string localName, string namespacePrefix)
        {
            return "</" + XmlTags.BuildFullName(localName, namespacePrefix) + ">";
        }

        private static Entity BooleanEntity(string localName, string value)
        {
            // A true value gives an empty element such as b. Any other value, null included, gives
            // the element with val="0".
            return IsTrue(value) ? new EntityBuilder().EmptyTag(localName).Build() : ValueEntity(localName, "0");
        }

        private static Entity ValueEntity(string localName, string value)
        {
            return new EntityBuilder().EmptyTag(localName).AddAttribute("val", value).Build();
        }

        private static void AddValueEntity(List<Entity> properties, string localName, string value)
        {
            // Null or empty values are not written, and neither is a second element of the same
            // name.
            if (!string.IsNullOrEmpty(value) && !properties.Any(entity => entity.LocalNameIs(localName)))
            {
                properties.Add(ValueEntity(localName, value));
            }
        }

        private static bool IsTrue(string value)
        {
            // Only "True" in any letter case counts as true; null and other text count as false.
            return string.Equals(value, bool.TrueString, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A piece of text with the formatting and metadata of the tag pairs (and placeholder) it
        /// is in; inner tag pairs override outer ones.
        /// </summary>
        private sealed class Run
        {
            public Run()
            {
                // A new run has empty dictionaries and no text, so it is plain.
                Formatting = new Dictionary<string, string>();
                Metadata = new Dictionary<string, string>();
            }

            private Run(Run other)
            {
                // The dictionaries are copied, so later changes to a derived run never reach the
                // run it came from.
                Formatting = new Dictionary<string, string>(other.Formatting);
                Metadata = new Dictionary<string, string>(other.Metadata);
                Text = other.Text;
            }

            public Dictionary<string, string> Formatting { get; }

            public Dictionary<string, string> Metadata { get; }

            public string Text { get; private set; }

            /// <summary>
            /// Placeholder or font metadata alone also makes a run not plain.
            /// </summary>
            public bool IsPlain => Formatting.Count == 0 && Metadata.Count == 0;

            public Run Within(IStartTagProperties startTagProperties)
            {
                var run = new Run(this);
                // A start tag without formatting adds only its font metadata. Null formatting
                // items are skipped.
                if (startTagProperties.Formatting != null)
                {
                    foreach (var item in startTagProperties.Formatting.Values.Where(item => item != null))
                    {
                        run.Formatting[item.FormattingName] = item.StringValue;
                    }
                }

                // Only the font family, scheme and character set metadata of a tag pair are
                // carried into its runs.
                foreach (var key in new[] { CfTagPairBuilder.FontFamilyMetaKey, CfTagPairBuilder.FontSchemeMetaKey, CfTagPairBuilder.FontCharSetMetaKey })
                {
                    if (startTagProperties.MetaDataContainsKey(key))
                    {
                        run.Metadata[key] = startTagProperties.GetMetaData(key);
                    }
                }

                return run;
            }

            public Run WithPlaceholder(IPlaceholderTag placeholder, string text)
            {
                var run = new Run(this) { Text = text };
                // Placeholder metadata is stored under its own keys, apart from the tag pair keys.
                // AppendRunProperties reads it as the fallback.
                foreach (var key in new[] { "name", "family", "charset" })
                {
                    if (placeholder.Properties.MetaDataContainsKey(key))
                    {
                        run.Metadata[key] = placeholder.Properties.GetMetaData(key);
                    }
                }

                return run;
            }

            public Run WithText(string text)
            {
                return new Run(this) { Text = text };
            }

            public string GetMetadata(string key)
            {
                return Metadata.TryGetValue(key, out var value) ? value : null;
            }

            public bool HasSamePropertiesAs(Run other)
            {
                // Equal counts plus an empty Except mean both dictionaries hold the same key and
                // value pairs. Text is not compared.
                return Formatting.Count == other.Formatting.Count && !Formatting.Except(other.Formatting).Any() &&
                       Metadata.Count == other.Metadata.Count && !Metadata.Except(other.Metadata).Any();
            }
        }
    }
}
