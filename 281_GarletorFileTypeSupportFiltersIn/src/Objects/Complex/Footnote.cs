using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex
{
    /// <summary>
    /// Represents the footnote
    /// </summary>
    internal class Footnote : ComplexObject
    {
        private int footnoteId;
        private IContextInfo contextInfo;

        /// <summary>
        /// -1 marks a footnote with no id, and shows up as id="-1" in the tag.
        /// </summary>
        internal Footnote() : this(-1)
        {
        }

        internal Footnote(int footnoteId)
        {
            this.footnoteId = footnoteId;
        }

        public override SegmentationHint SegmentationHint
        {
            get { return SegmentationHint.IncludeWithText; }
        }

        public override string TagContent
        {
            get
            {
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "<fn id=\"{0}\">",
                    footnoteId);
            }
        }

        public override string DisplayText
        {
            get
            {
                return "fn";
            }
        }

        public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            if (contextInfo == null)
            {
                contextInfo = propertiesFactory.CreateContextInfo("garletor:footnote");
                contextInfo.Description = string.Format(
                    CultureInfo.InvariantCulture,
                    "Content of the footnote {0}",
                    footnoteId);
            }
            return contextInfo;
        }

        public override void Output(IInxParser parser)
        {
            UpdateMetadata();
            base.Output(parser);
        }

        // Moves the ace value to the metadata
        // The first character of the footnote may be a sequence of ace and formatting tags
        // If formatting characters are present, then join them
        // Otherwise, if only the ace is present, just verify if the footnote has a simple formatting
        private void UpdateMetadata()
        {
            if (Paragraphs.Count == 0)
            {
                return;
            }

            // Assumes the first paragraph has at least one part.
            IParagraphPart part = Paragraphs[0].ParagraphParts[0];

            if (part.Elements.Count > 0)
            {
                Ace ace = part.Elements[0] as Ace;
                if (ace != null)
                {
                    SetMetaData("ace", ace.Value);
                    // Only when the ACE is the sole element is the whole first part removed, along
                    // with its formatting.
                    if (part.Elements.Count == 1)
                    {
                        string txsrTag = part.GetMetaData("full");

                        // No embedded formatting tags
                        if (txsrTag == null)
                        {
                            // Without explicit formatting, a txsr tag is rebuilt from the
                            // paragraph and character styles, e.g. prst="P" crst="C".
                            if (Paragraphs[0].MetaDataContainsKey("paragraphStyle") &&
                                Paragraphs[0].MetaDataContainsKey("defCharStyle"))
                            {
                                // Simple formatting, do not contain any tags, e.g. simple charstyle
                                txsrTag = string.Format(
                                    CultureInfo.InvariantCulture,
                                    "<txsr prst=\"{0}\" crst=\"{1}\">",
                                    Paragraphs[0].GetMetaData("paragraphStyle"),
                                    Paragraphs[0].GetMetaData("defCharStyle"));
                            }
                        }

                        SetMetaData("aceFormatting", txsrTag);

                        Paragraphs[0].ParagraphParts.RemoveAt(0);
                    }
                    // The ACE stays in the element list but with a null value, so it outputs
                    // nothing until the writer restores it.
                    ace.Value = null;
                }
            }
        }

        // The footnote is sent to output only when its reference has been processed
        public override void Output(IInxWriter writer)
        {
            // A footnote is written only after its reference's id has been processed by the
            // writer.
            if (writer.IsAidProcessed(STof))
            {
                // add ace (autocharacter) content
                AddAceElement();

                base.Output(writer);
            }
        }

        private void AddAceElement()
        {
            string ace = GetMetaData("ace");
            if (ace != null)
            {
                string txsrTag = GetMetaData("aceFormatting");

                // Add empty paragraph in case there is no text output
                // i.e. only ACE belongs to the footnote
                if (txsrTag != null)
                {
                    // An empty paragraph is created when only the ACE belonged to the footnote and
                    // its part was removed.
                    if (Paragraphs.Count == 0)
                    {
                        Paragraphs.Add(new Paragraph());
                    }

                    if (Paragraphs[0].ParagraphParts == null)
                    {
                        Paragraphs[0].ParagraphParts = new System.Collections.Generic.List<IParagraphPart>();
                    }

                    ParagraphPart part = new ParagraphPart();
                    part.SetMetaData("txsrTag", txsrTag);
                    // The formatting part goes first so the ACE is inserted inside it.
                    Paragraphs[0].ParagraphParts.Insert(0, part);
                }

                Ace aceElement = new Ace();
                aceElement.Value = ace;
                // Without aceFormatting this assumes paragraph 0 and its first part still exist.
                Paragraphs[0].ParagraphParts[0].InsertElement(0, aceElement);
            }
        }
    }
}
