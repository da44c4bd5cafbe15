using Garletor.FileTypeSupport.Filters.Word;
using Garletor.FileTypeSupport.Filters.Word.Factories;

namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// All document visitors should implement the IVisitor interface.
    /// It visits document objects and possibly transform its state, perform
    /// operation, or produce some other output based on the state and type
    /// of the visited document object.
    /// </summary>
    public interface IVisitor
    {
        // Gets or sets the Settings
        Settings Settings { get; set; }

        // Visits the start of an element
        void VisitStartOfElement(IVisitable element);

        // Visits the end of an element
        void VisitEndOfElement(IVisitable element);

        // Visits the start of a template
        void VisitStartOfTemplate(IVisitable template);

        // Visits the end of a template
        void VisitEndOfTemplate(IVisitable template);

        // Visits the start of a table
        void VisitStartOfTable(IVisitable table);

        // Visits the end of a table
        void VisitEndOfTable(IVisitable table);

        // Visits the start of a cell
        void VisitStartOfCell(IVisitable cell);

        // Visits the end of a cell
        void VisitEndOfCell(IVisitable cell);

        // Visiting the start of a header or a footer
        void VisitStartOfHeaderFooter(IVisitable headerFooter);

        // Visiting the end of a header or a footer
        void VisitEndOfHeaderFooter(IVisitable headerFooter);

        // Visiting the start of an embedded object
        void VisitStartOfPageItem(IVisitable pageItem);

        // Visiting the end of an embedded object
        void VisitEndOfPageItem(IVisitable pageItem);

        // Visiting the start of a word document
        void VisitStartOfWordDocument(IVisitable wordDocument);

        // Visiting the end of a word document
        void VisitEndOfWordDocument(IVisitable wordDocument);

        // Visiting the start of a row
        void VisitStartOfRow(IVisitable row);

        // Visiting the end of a row
        void VisitEndOfRow(IVisitable row);

        // Visiting the start of a shape group
        void VisitStartOfShapeGroup(IVisitable shape);

        // Visiting the end of a shape group
        void VisitEndOfShapeGroup(IVisitable shape);

        // Visiting the start of a smart art
        void VisitStartOfSmartArt(IVisitable smartArt);

        // Visiting the end of a smart art
        void VisitEndOfSmartArt(IVisitable smartArt);

        // Visiting the start of a footnote
        void VisitStartOfFootnote(IVisitable footnote);

        // Visiting the end of a footnote
        void VisitEndOfFootnote(IVisitable footnote);

        // Visiting the start of an endnote
        void VisitStartOfEndnote(IVisitable endnote);

        // Visiting the end of an endnote
        void VisitEndOfEndnote(IVisitable endnote);

        // Visiting the start of a chart
        void VisitStartOfChart(IVisitable chart);

        /// <summary>
        /// Visiting the end of a chart
        /// </summary>
        void VisitEndOfChart(IVisitable chart);

        /// <summary>
        /// Visiting the start of a comment
        /// </summary>
        void VisitStartOfComment(IVisitable comment);

        /// <summary>
        /// Visiting the end of a comment
        /// </summary>
        void VisitEndOfComment(IVisitable comment);

        /// <summary>
        /// Visiting the start of a user shapes
        /// </summary>
        void VisitStartOfUserShapes(IVisitable userShapes);

        /// <summary>
        /// Visiting the end of a user shapes
        /// </summary>
        void VisitEndOfUserShapes(IVisitable userShapes);

        /// <summary>
        /// Visiting the start of a word art
        /// </summary>
        void VisitStartOfWordArt(IVisitable wordArt);

        /// <summary>
        /// Visiting the end of a word art
        /// </summary>
        void VisitEndOfWordArt(IVisitable wordArt);

        /// <summary>
        /// Visiting the start of form control
        /// </summary>
        void VisitStartOfFormControl(IVisitable formControl);

        /// <summary>
        /// Visiting the end of form control
        /// </summary>
        void VisitEndOfFormControl(IVisitable formControl);

        /// <summary>
        /// Visiting the start of custom XML
        /// </summary>
        void VisitStartOfCustomXml(IVisitable customXml);

        /// <summary>
        /// Visiting the end of custom XML
        /// </summary>
        void VisitEndOfCustomXml(IVisitable customXml);

        /// <summary>
        /// Visiting the start of content control
        /// </summary>
        void VisitContentControl(IVisitable contentControl);

        // Gets the visitor type
        VisitorType Type { get; }

        // Gets or sets the document object factory
        IFilterFactory Factory { get; set; }

        // Gets the content of the current visiting process
        string Content { get; }

        // Gets or sets the extracted file path
        string ExtractedFilePath { get; set; }

        // Visits a docCollection
        void VisitDocumentCollection(IVisitable docCollection);

        // Visits a wordDocument
        void VisitWordDocument(IVisitable wordDocument);

        // Visits a paragraph
        void VisitParagraph(IVisitable paragraph);

        // Visits a rawContent
        void VisitRawContent(IVisitable rawContent);

        // Visits a hyperlink
        void VisitHyperlink(IVisitable hyperlink);

        // Visits a break
        void VisitBreak(IVisitable breakResource);

        // Visits an insert
        void VisitInsert(IVisitable insert);

        // Visits a pageItem
        void VisitPageItem(IVisitable pageItem);

        // Visits a shape
        void VisitShape(IVisitable shape);

        // Visits a shapeGroup
        void VisitShapeGroup(IVisitable shapeGroup);

        // Visits a comment
        void VisitComment(IVisitable comment);

        // Visits a commentRef
        void VisitCommentReference(IVisitable commentRef);

        // Visits a table
        void VisitTable(IVisitable table);

        // Visits a row
        void VisitRow(IVisitable row);

        // Visits a cell
        void VisitCell(IVisitable cell);

        // Visits a footnote
        void VisitFootnote(IVisitable footnote);

        // Visits an endnote
        void VisitEndnote(IVisitable endnote);

        // Visits a wordArt
        void VisitWordArt(IVisitable wordArt);

        // Visits a codeContent
        void VisitCodeContent(IVisitable codeContent);

        // Visits a special text
        void VisitSpecialText(IVisitable specialText);

        // Visits a transContent
        void VisitTransContent(IVisitable transContent);

        // Visits a displayContent
        void VisitDisplayContent(IVisitable displayContent);

        // Visits a documentProp
        void VisitDocumentProp(IVisitable documentProp);

        //Visits an element
        void VisitElement(IVisitable element);

        // Visits a tab
        void VisitTab(IVisitable tab);

        // Visits a positional tab
        void VisitPositionalTab(IVisitable positionalTab);

        // Visits a template
        void VisitTemplate(IVisitable template);

        // Visits a translatable template
        void VisitTranslatable(IVisitable translatableTemplate);

        // Visits an itemList
        void VisitItemList(IVisitable itemList);

        // Visits an itemAttribute
        void VisitItemAttribute(IVisitable itemAttribute);

        // Visits an itemReference
        void VisitItemReference(IVisitable itemReference);

        // Visits an field
        void VisitField(IVisitable field);

        // Visits a symbol
        void VisitSymbol(IVisitable field);

        // Visits a diagram
        void VisitDiagram(IVisitable diagram);

        // Start visiting the resource
        void StartOfResource(IVisitable resource);

        // Ends visiting the resource
        void EndOfResource(IVisitable resource);

        // Preset resource
        void PresetResource();

        // Reset content
        // Reset visitor
        void ResetContent();

        // Visits fieldReference
        void VisitFieldReference(IVisitable fieldReference);

        // Visits document title
        void VisitTitle(IVisitable title);

        // Visits form controls
        void VisitFormControls(IVisitable formControl);

        // Visits document properties
        void VisitDocumentProperty(IVisitable documentProperty);

        // Updates the progress
        void UpdateProgress();

        // Visits a revision
        void VisitRevision(IVisitable revision);

        // Visits bookmark
        void VisitBookmark(IVisitable bookmark);

        // Visits RestrictEditing
        void VisitRestrictEditing(IVisitable restrictEditing);
    }
}
