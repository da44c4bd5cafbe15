/*
 * Turns bilingual paragraph units back into PO text, leaving the actual output to subclasses
 * through three write hooks. Initialize must run before paragraphs arrive because it creates the
 * text extractor, and SetOutputProperties must run before content paragraphs because the content
 * restriction is read from those properties. Each content paragraph is rebuilt as a
 * POContainerProperties from the raw PO text kept in its first context's metadata, filled with
 * translated or source text, flagged fuzzy if needed, and handed to WriteParagraph.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PO.Writer
{
    internal abstract class BasePOWriter : AbstractBilingualFileTypeComponent, IBilingualWriter
    {
        protected INativeOutputFileProperties NativeFileProperties;
        /// <summary>
        /// Defaults to a line feed; subclasses may replace it, and each new container receives the
        /// current value.
        /// </summary>
        protected string LineBreak = "\n";
        protected POTextExtractor TextExtractor;

        public abstract void Complete();

        public abstract void SetFileProperties(IFileProperties fileInfo);

        public abstract void FileComplete();
        public abstract void Dispose();

        public void Initialize(IDocumentProperties documentInfo)
        {
            TextExtractor = new POTextExtractor();
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            NativeFileProperties = properties;
        }
        public abstract void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo);


        public virtual void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var rawContent =
                paragraphUnit.Properties.Contexts.Contexts[0].GetMetaData("rawcontent");

            // Structure units are written from raw content rather than rebuilt: one whose first
            // context is described as "header" goes to WriteHeader, and any other structure goes
            // to WriteInvalidContainer.
            if (paragraphUnit.IsStructure)
            {
                if (paragraphUnit.Properties.Contexts.Contexts[0].Description == "header")
                {
                    WriteHeader(rawContent, paragraphUnit);
                }
                else
                {
                    WriteInvalidContainer(rawContent, paragraphUnit);
                }
                return;
            }

            var contentRestriction = NativeFileProperties.ContentRestriction;

            // Plural is signalled by the mere presence of the "plural" metadata key, whatever its
            // value.
            var isPlural = paragraphUnit.Properties.Contexts.Contexts[0].GetMetaData("plural") != null;
            var container = new POContainerProperties(rawContent, LineBreak);
            if (isPlural)
            {
                OutputPluralParagraph(container, paragraphUnit.SegmentPairs, TextExtractor, contentRestriction);
            }
            else
            {
                OutputRegularParagraph(container, paragraphUnit, TextExtractor, contentRestriction);
            }
            // Set after the fields are filled and before WriteParagraph so the merged output sees
            // it; a single unconfirmed pair is enough to mark the whole entry fuzzy.
            container.IsFuzzy = paragraphUnit.SegmentPairs.Any(IsUnconfirmed);
            WriteParagraph(container, paragraphUnit);
        }

        private static void OutputPluralParagraph(POContainerProperties cont, IEnumerable<ISegmentPair> segmentPairs, POTextExtractor textExtractor, ContentRestriction contentRestriction)
        {
            // Cleared first so the list holds exactly one string per segment pair, in order;
            // bilingual output uses each target and any other restriction uses the source.
            cont.FieldTargetPlural.Clear();
            foreach (var segmentPair in segmentPairs)
            {
                cont.FieldTargetPlural.Add(textExtractor.GetText(contentRestriction == ContentRestriction.Bilingual ? segmentPair.Target : segmentPair.Source));
            }
        }

        private static void OutputRegularParagraph(POContainerProperties cont, IParagraphUnit paragraphUnit, POTextExtractor textExtractor, ContentRestriction contentRestriction)
        {
            var paragraph = contentRestriction == ContentRestriction.Bilingual ? paragraphUnit.Target : paragraphUnit.Source;

            var stringBuilder = new StringBuilder();

            // Only segments and plain text at this level are written; any other markup in the
            // paragraph is skipped.
            foreach (IAbstractMarkupData md in paragraph)
            {
                if (md is ISegment)
                {
                    stringBuilder.Append(textExtractor.GetText((ISegment)md));
                }
                else if (md is IText)
                {
                    stringBuilder.Append(((IText)md));
                }
            }
            var tmp = stringBuilder.ToString();
            // Whitespace-only output becomes an empty string, e.g. "  " yields "".
            cont.FieldTarget = string.IsNullOrWhiteSpace(tmp) ? string.Empty : tmp;
        }

        private static bool IsUnconfirmed(ISegmentPair segmentPair)
        {
            // Unspecified, draft and both rejected levels count as unconfirmed; any other level
            // counts as confirmed.
            switch (segmentPair.Properties.ConfirmationLevel)
            {
                case Core.Globalization.ConfirmationLevel.Unspecified:
                case Core.Globalization.ConfirmationLevel.Draft:
                case Core.Globalization.ConfirmationLevel.RejectedTranslation:
                case Core.Globalization.ConfirmationLevel.RejectedSignOff:
                    return true;
            }

            return false;
        }

        protected abstract void WriteHeader(string rawContent, IParagraphUnit originalParagraphUnit);

        protected abstract void WriteInvalidContainer(string rawContent, IParagraphUnit originalParagraphUnit);

        protected abstract void WriteParagraph(POContainerProperties container, IParagraphUnit originalParagraphUnit);
    }
}
