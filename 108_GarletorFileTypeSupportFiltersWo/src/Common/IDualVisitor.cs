using Garletor.FileTypeSupport.Filters.Word.Factories;

namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// <para>
    /// IDualVisitor is always used for object pair visiting.
    /// It is necessary since the source document and target 
    /// document do not have a same structure definitions
    /// </para>
    /// 
    /// <para>
    /// Generally, document structure can be represented in
    /// three hierarchical relations(parent-and-child):
    /// 
    /// DocumentCollection ---> Document ---> BaseElement
    ///                                   ---> Paragraph
    ///                                   ---> Table ---> Row, Cell
    /// 
    /// DocumentCollection contains Document(s)
    /// 
    /// Document contains BaseElement, Paragraph and Table
    /// 
    /// BaseElement contains BaseFormat, InsertFormat and 
    /// most DataLists
    ///  
    /// Paragraph contains BaseFormat, TextFormat and 
    /// some DataLists. 
    /// Paragraph also contains specific Data: Text, Display,
    /// Code, Trans.
    /// 
    /// Table contains BaseFormat, Row and Cell
    /// 
    /// Row contains BaseFormat
    /// 
    /// Cell contains Document
    /// </para>
    /// 
    /// <para>
    /// Except the specific object routines, other objects are named
    /// like RR_XXX, which means the Reference information on the Raw
    /// object; RR_POS means the Position information on the Raw Object.
    /// </para>
    /// </summary>
    public interface IDualVisitor
    {
        /// <summary>
        /// The factory the dual visitor uses to create document objects while walking source and
        /// target pairs.
        /// </summary>
        IFilterFactory Factory { get; set; }
        /// <summary>
        /// Entry point of a pair walk; each visit receives a source object and its counterpart from
        /// the target document.
        /// </summary>
        void VisitDocumentCollection(IVisitable sourceDocCollection, IVisitable targetDocCollection);
        /// <summary>
        /// Source and target documents may differ in structure, so each pair is compared through
        /// its own Accept overload rather than by position alone.
        /// </summary>
        void VisitWordDocument(IVisitable sourceWordDocument,
            IVisitable targetWordDocument);
        /// <summary>
        /// Paragraphs carry the Text, Display, Code and Trans data whose pairs are visited
        /// separately below.
        /// </summary>
        void VisitParagraph(IVisitable sourceParagraph,
            IVisitable targetParagraph);
        /// <summary>
        /// Raw objects hold the RR_ reference and RR_POS position information named in the summary.
        /// </summary>
        void VisitRawContent(IVisitable sourceRawContent,
            IVisitable targetRawContent);
        void VisitFieldInfo(IVisitable sourceFieldInfo,
            IVisitable targetFieldInfo);
        void VisitBreak(IVisitable sourceBreak,
            IVisitable targetBreak);
        void VisitShape(IVisitable sourceShape,
            IVisitable targetShape);
        /// <summary>
        /// Reference objects are visited apart from the shapes they point to, so both must be
        /// matched.
        /// </summary>
        void VisitShapeRef(IVisitable sourceShapeRef,
            IVisitable targetShapeRef);
        void VisitShapeGroup(IVisitable sourceShapeGroup,
            IVisitable targetShapeGroup);
        void VisitShapeGroupRef(IVisitable sourceShapeGroupRef,
            IVisitable targetShapeGroupRef);
        void VisitComment(IVisitable sourceComment,
            IVisitable targetComment);
        /// <summary>
        /// Tables nest Row and Cell, and each Cell holds a Document, so a table pair recurses into
        /// further document pairs.
        /// </summary>
        void VisitTable(IVisitable sourceTable,
            IVisitable targetTable);
        void VisitRow(IVisitable sourceRow,
            IVisitable targetRow);
        void VisitCell(IVisitable sourceCell,
            IVisitable targetCell);
        void VisitFootnote(IVisitable sourceFootnote,
            IVisitable targetFootnote);
        void VisitEndnote(IVisitable sourceEndnote,
            IVisitable targetEndnote);
        void VisitWordArt(IVisitable sourceWordArt,
            IVisitable targetWordArt);
        void VisitHeader(IVisitable sourceHeader,
            IVisitable targetHeader);
        void VisitFooter(IVisitable sourceFooter,
            IVisitable targetFooter);
        /// <summary>
        /// Code, Trans and Display are the paragraph-specific data kinds and are compared one pair
        /// at a time.
        /// </summary>
        void VisitCodeContent(IVisitable sourceCodeContent,
            IVisitable targetCodeContent);
        void VisitTransContent(IVisitable sourceTransContent,
            IVisitable targetTransContent);
        void VisitDisplayContent(IVisitable sourceDisplayContent,
            IVisitable targetDisplayContent);
        /// <summary>
        /// A WordArt reference is matched separately from the WordArt object it refers to.
        /// </summary>
        void VisitWordArtRef(IVisitable sourceWordArtRef,
            IVisitable targetWordArtRef);
        void VisitDocumentProp(IVisitable sourceDocumentProp,
            IVisitable targetDocumentProp);
        void VisitCustomXml(IVisitable sourceCustomXml,
            IVisitable targetCustomXml);
        /// <summary>
        /// Tabs are visited as pairs like any other element, so a mismatch in tab count between
        /// source and target reaches this call.
        /// </summary>
        void VisitTab(IVisitable sourceTab,
            IVisitable targetTab);
    }
}
