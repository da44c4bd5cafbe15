/*
 * Writes translated targets back into a copy of the server's XLIFF, following the bilingual
 * writer's call order. SetOutputProperties keeps the output target. SetFileProperties loads the
 * original document, notes its encoding and indexes its trans-units by id. ProcessParagraphUnit
 * finds each segment's unit in that index, checks the target and edits the unit in place.
 * FileComplete saves the edited document in the encoding it was read with. The document, the unit
 * index, the encoding and the file name are shared by these steps, so SetFileProperties must run
 * before any paragraph unit and SetOutputProperties before FileComplete.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.WsXliff
{
    /// <summary>
    /// Writes the translations back into the workflow server's XLIFF: the original (the parser's dependency file) is
    /// read again, and each trans-unit whose segment has a target gets that target (text, and the source's ph elements
    /// as they were), its translation status from the confirmation level, its translation type from the origin and its
    /// score. Each target is checked first (<see cref="SegmentErrorChecker"/>): a target the server can't take stops the
    /// writing. A unit the server locked is overwritten with a warning.
    /// </summary>
    internal class WsXliffWriter : AbstractBilingualFileTypeComponent, IBilingualWriter
    {
        /// <summary>
        /// Qualifies the standard XLIFF elements (trans-unit, source, target).
        /// </summary>
        private static readonly XNamespace Xliff = XliffConstants.URN_XLIFF;
        /// <summary>
        /// Qualifies the server's own metadata elements (segment metadata, status).
        /// </summary>
        private static readonly XNamespace Ws = XliffConstants.URN_WS;

        /// <summary>
        /// Values are live nodes of _document, so editing a unit here changes the document that
        /// FileComplete saves.
        /// </summary>
        private readonly Dictionary<string, XElement> _transUnits = new Dictionary<string, XElement>();
        /// <summary>
        /// Kept from SetOutputProperties; FileComplete reads the output path from it and reports
        /// the encoding back through it.
        /// </summary>
        private INativeOutputFileProperties _outputProperties;
        private XDocument _document;
        /// <summary>
        /// Encoding detected while reading, reused for the output so the written file matches the
        /// input.
        /// </summary>
        private Encoding _encoding;
        /// <summary>
        /// File name only, used to name the file in check and lock messages.
        /// </summary>
        private string _fileId;

        /// <summary>
        /// Does nothing, so the proposed output file info stays as the framework proposed it.
        /// </summary>
        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            var originalFilePath = GetOriginalFilePath(fileInfo.FileConversionProperties);
            // Defaults to UTF-8 without a byte-order mark, but a byte-order mark in the file
            // (UTF-8, UTF-16 or UTF-32) overrides that default.
            using (var reader = new StreamReader(originalFilePath, new UTF8Encoding(false), true))
            {
                // PreserveWhitespace keeps the original layout and any spaces inside units when
                // the document is saved again.
                _document = XDocument.Load(reader, LoadOptions.PreserveWhitespace);
                // Read after Load because a StreamReader only settles its encoding once it has
                // read from the stream; read earlier, it gives the constructor's default.
                _encoding = reader.CurrentEncoding;
            }
            // Prefers the name of the file as converted and falls back to the name of the file
            // actually read.
            _fileId = Path.GetFileName(fileInfo.FileConversionProperties.OriginalFilePath ?? originalFilePath);
            // Clearing keeps units of a previously loaded document from matching this file's
            // segments.
            _transUnits.Clear();
            // Keys go through TransUnit so they take the same form as segment ids; if two units
            // share that form, the later one in document order wins.
            foreach (var unit in _document.Descendants(Xliff + XliffConstants.ELEM_TRANS_UNIT))
            {
                // Segments carry the unit's id without its leading zeros.
                _transUnits[new TransUnit { Id = (string)unit.Attribute(XliffConstants.ATTR_ID) ?? string.Empty }.Id] = unit;
            }
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Structure units are skipped, so no trans-unit is written from them.
            if (paragraphUnit.IsStructure)
            {
                return;
            }

            foreach (var segmentPair in paragraphUnit.SegmentPairs)
            {
                XElement unit;
                // A pair without target content, or whose id matches no unit, is skipped, and that
                // unit keeps whatever target the file already had.
                if (segmentPair.Target == null || segmentPair.Target.Count == 0 || !_transUnits.TryGetValue(segmentPair.Properties.Id.Id, out unit))
                {
                    continue;
                }

                // The check comes before the write, so a target that stops the writing never
                // reaches the document.
                new SegmentErrorChecker(_fileId).Verify(paragraphUnit, segmentPair);
                WriteTarget(unit, segmentPair);
            }
        }

        public void FileComplete()
        {
            var outputFilePath = _outputProperties.OutputFilePath;
            // GetFullPath makes a bare file name resolve to the current directory; otherwise, for
            // "out.xlf", GetDirectoryName gives an empty string, which CreateDirectory rejects.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outputFilePath)));
            // Leaves out the XML declaration when the original had none, so the output starts the
            // way the input did.
            using (var writer = XmlWriter.Create(outputFilePath, new XmlWriterSettings { Encoding = _encoding, OmitXmlDeclaration = _document.Declaration == null }))
            {
                _document.Save(writer);
            }
            // Tells the framework which encoding the file was written in.
            _outputProperties.Encoding = new Codepage(_encoding);
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// A lock on either the status element or the metadata element only raises a warning; the
        /// target is still written.
        /// </summary>
        private void WriteTarget(XElement unit, ISegmentPair segmentPair)
        {
            var metadata = unit.Element(Ws + XliffConstants.ELEM_SEGMENT_METADATA_NO_NS);
            var status = metadata?.Element(Ws + XliffConstants.ELEM_STATUS_NO_NS);
            if ((string)status?.Attribute(XliffConstants.ATTR_LOCK_STATUS) == XliffConstants.VALUE_LOCKED
                || (string)metadata?.Attribute(XliffConstants.ATTR_LOCK_STATUS) == XliffConstants.VALUE_LOCKED)
            {
                // Does nothing when no reporter is set. The same target location serves as both
                // start and end.
                MessageReporter?.ReportMessage(this, StringResources.WsXliffFileSnifferName, ErrorLevel.Warning,
                    string.Format(CultureInfo.CurrentCulture, StringResources.SegmentVerifyError, segmentPair.Properties.Id.Id, _fileId, StringResources.LockNotHonored),
                    new TextLocation((IAbstractMarkupDataContainer)segmentPair.Target), new TextLocation((IAbstractMarkupDataContainer)segmentPair.Target));
            }

            var target = unit.Element(Xliff + XliffConstants.ELEM_TARGET);
            if (target == null)
            {
                // A missing target is created and placed right after source, where XLIFF expects
                // it.
                target = new XElement(Xliff + XliffConstants.ELEM_TARGET);
                unit.Element(Xliff + XliffConstants.ELEM_SOURCE).AddAfterSelf(target);
            }
            // Removes the old text and ph elements but keeps the target's attributes.
            target.RemoveNodes();
            AddContent(target, segmentPair.Target);

            var origin = segmentPair.Properties.TranslationOrigin;
            var translationStatus = TranslationStatus(segmentPair.Properties.ConfirmationLevel);
            var translationType = origin == null ? null : TranslationType(origin.OriginType);
            // Metadata is created only if there is something to write; an origin alone is enough,
            // because it carries the score.
            if (metadata == null && (origin != null || translationStatus != null || translationType != null))
            {
                metadata = new XElement(Ws + XliffConstants.ELEM_SEGMENT_METADATA_NO_NS);
                unit.Add(metadata);
            }
            // By this point metadata exists, because any case that reaches here also met the
            // condition that created it.
            if (status == null && (translationStatus != null || translationType != null))
            {
                status = new XElement(Ws + XliffConstants.ELEM_STATUS_NO_NS);
                metadata.Add(status);
            }
            // A null status removes the attribute. For example, a Draft segment maps to null and
            // clears a status the server had set.
            status?.SetAttributeValue(XliffConstants.ATTR_TRANSLATION_STATUS, translationStatus);
            // An unmapped origin type leaves the existing translation type attribute untouched.
            if (translationType != null)
            {
                status.SetAttributeValue(XliffConstants.ATTR_TRANSLATION_TYPE, translationType);
            }
            if (origin != null)
            {
                // Two decimals in invariant culture; a match of 95 is written as "95.00" whatever
                // the user's locale.
                metadata.SetAttributeValue(XliffConstants.ATTR_TM_SCORE, origin.MatchPercent.ToString("0.00", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Walks the segment depth-first. Text becomes XML text, escaped when saved. Placeholders
        /// go back as the markup they came from. Containers contribute only their inner items, not
        /// markup of their own. Items of any other kind add nothing.
        /// </summary>
        private static void AddContent(XElement target, IEnumerable<IAbstractMarkupData> content)
        {
            foreach (var item in content)
            {
                if (item is IText text)
                {
                    target.Add(new XText(text.Properties.Text));
                }
                else if (item is IPlaceholderTag placeholder)
                {
                    // The ph element as the parser read it, in the XLIFF namespace it was written in.
                    var ph = XElement.Parse("<wrap xmlns=\"" + XliffConstants.URN_XLIFF + "\" xmlns:" + XliffConstants.WS_NS_PREFIX + "=\"" + XliffConstants.URN_WS + "\">"
                        + placeholder.TagProperties.TagContent + "</wrap>");
                    // The wrapper declares the XLIFF namespace as default and the ws prefix, so an
                    // unprefixed ph and any ws-prefixed attribute parse into the right namespaces;
                    // only the wrapper's children are added.
                    target.Add(ph.Nodes());
                }
                else if (item is IAbstractMarkupDataContainer container)
                {
                    AddContent(target, container);
                }
            }
        }

        /// <summary>
        /// The confirmation level as the server's translation status (see <see cref="TransUnit.ws2RivelinStatus"/>);
        /// a draft has none.
        /// </summary>
        private static string TranslationStatus(ConfirmationLevel level)
        {
            switch (level)
            {
                case ConfirmationLevel.Translated:
                    return XliffConstants.VALUE_PENDING;
                case ConfirmationLevel.ApprovedTranslation:
                case ConfirmationLevel.ApprovedSignOff:
                    return XliffConstants.VALUE_FINISHED;
                case ConfirmationLevel.RejectedTranslation:
                case ConfirmationLevel.RejectedSignOff:
                    return XliffConstants.VALUE_REJECTED;
                // Every other level, Draft and Unspecified among them, gives null, which
                // WriteTarget turns into removing the status attribute.
                default:
                    return null;
            }
        }

        /// <summary>
        /// The origin as the server's translation type (see <see cref="TransUnit.ws2RivelinTranslationType"/>); a
        /// memory's translation keeps the type the server gave.
        /// </summary>
        private static string TranslationType(string originType)
        {
            // Matches the origin type exactly and case-sensitively; any other value gives null.
            switch (originType)
            {
                case "interactive":
                    return XliffConstants.VALUE_MANUAL_TRANSLATION;
                case "mt":
                    return XliffConstants.VALUE_MACHINE_TRANSLATION;
                case "auto-aligned":
                    return XliffConstants.VALUE_AUTO_TRANSLATION;
                case "auto-propagated":
                    return XliffConstants.VALUE_PROPAGATED_EXACT;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Tries, in order: the dependency file's current path, then its recorded original path,
        /// then the converted file's original path or, failing that, its input path. It throws only
        /// when none of these exists.
        /// </summary>
        private static string GetOriginalFilePath(IPersistentFileConversionProperties properties)
        {
            var dependencyFile = properties.DependencyFiles.FirstOrDefault(file => file.Id == XliffConstants.DEPENDENCY_ID);
            if (dependencyFile != null && dependencyFile.FileExists)
            {
                return dependencyFile.CurrentFilePath;
            }
            if (dependencyFile != null && File.Exists(dependencyFile.OriginalFilePath))
            {
                return dependencyFile.OriginalFilePath;
            }
            // If both paths are null, File.Exists returns false and the exception below is thrown.
            var original = properties.OriginalFilePath ?? properties.InputFilePath;
            if (!File.Exists(original))
            {
                throw new FileTypeSupportException(string.Format(CultureInfo.CurrentCulture, StringResources.Dependency_Exception, original, XliffConstants.DEPENDENCY_ID));
            }
            return original;
        }
    }
}
