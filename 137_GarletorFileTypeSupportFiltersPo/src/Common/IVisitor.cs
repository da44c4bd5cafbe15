using Garletor.FileTypeSupport.Filters.PowerPoint.Factories;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    /// <summary>
    /// IVisitor defines all physical resource. If any new resource and its visit need to be defined,
    /// it should be declaired in here also.
    /// </summary>
    public interface IVisitor
    {
        /// <summary>
        /// VisitStartOfPresentation visits the start of PresentationDoc resource.
        /// </summary>
        /// <param name="presentation">IVisitable</param>
        void VisitStartOfPresentation(IVisitable presentation);

        /// <summary>
        /// VisitStartOfHandoutMaster visits the start of HandoutMaster resource.
        /// </summary>
        /// <param name="handoutMaster">IVisitable</param>
        void VisitStartOfHandoutMaster(IVisitable handoutMaster);

        /// <summary>
        /// VisitEndOfHandoutMaster visits the end of HandoutMaster resource.
        /// </summary>
        /// <param name="handoutMaster">IVisitable</param>
        void VisitEndOfHandoutMaster(IVisitable handoutMaster);

        /// <summary>
        /// VisitStartOfNotesMaster visits the start of NotesMaster resource.
        /// </summary>
        /// <param name="notesMaster">IVisitable</param>
        void VisitStartOfNotesMaster(IVisitable notesMaster);

        /// <summary>
        /// VisitEndOfNotesMaster visits the end of NotesMaster resource.
        /// </summary>
        /// <param name="notesMaster">IVisitable</param>
        void VisitEndOfNotesMaster(IVisitable notesMaster);

        /// <summary>
        /// VisitStartOfSlideMaster visits the start of SlideMaster resource.
        /// </summary>
        /// <param name="slideMaster">IVisitable</param>
        void VisitStartOfSlideMaster(IVisitable slideMaster);

        /// <summary>
        /// VisitEndOfSlideMaster visits the end of SlideMaster resource.
        /// </summary>
        /// <param name="slideMaster">IVisitable</param>
        void VisitEndOfSlideMaster(IVisitable slideMaster);

        /// <summary>
        /// VisitStartOfSlideLayout visits the start of SlideLayout resource.
        /// </summary>
        /// <param name="slideLayout">IVisitable</param>
        void VisitStartOfSlideLayout(IVisitable slideLayout);

        /// <summary>
        /// VisitEndOfSlideLayout visits the end of SlideLayout resource.
        /// </summary>
        /// <param name="slideLayout">IVisitable</param>
        void VisitEndOfSlideLayout(IVisitable slideLayout);

        /// <summary>
        /// VisitStartOfSlide visits the start of Slide resource.
        /// </summary>
        /// <param name="slide">IVisitable</param>
        void VisitStartOfSlide(IVisitable slide);

        /// <summary>
        /// VisitEndOfSlide visits the end of Slide resource.
        /// </summary>
        /// <param name="slide">IVisitable</param>
        void VisitEndOfSlide(IVisitable slide);

        /// <summary>
        /// VisitStartOfShape visits the start of Shape container resource.
        /// </summary>
        /// <param name="shape">IVisitable</param>
        void VisitStartOfShapeGroup(IVisitable shape);

        /// <summary>
        /// VisitEndOfShape visits the end of Shape container resource.
        /// </summary>
        /// <param name="shape">IVisitable</param>
        void VisitEndOfShapeGroup(IVisitable shape);

        /// <summary>
        /// VisitStartOfUserShape visits the start of UserShape resource.
        /// </summary>
        /// <param name="userShapes">IVisitable</param>
        void VisitStartOfUserShapes(IVisitable userShapes);

        /// <summary>
        /// VisitEndOfUserShapeVisits the end of UserShape resource.
        /// </summary>
        /// <param name="userShapes">IVisitable</param>
        void VisitEndOfUserShapes(IVisitable userShapes);

        /// <summary>
        /// VisitStartOfNote visits the start of Note resource.
        /// </summary>
        /// <param name="notes">IVisitable</param>
        void VisitStartOfNotes(IVisitable notes);

        /// <summary>
        /// VisitEndOfNote visits the end of Note resource.
        /// </summary>
        /// <param name="notes">IVisitable</param>
        void VisitEndOfNotes(IVisitable notes);

        /// <summary>
        /// VisitStartOfTable visits the start of Table resource.
        /// </summary>
        /// <param name="table">IVisitable</param>
        void VisitStartOfTable(IVisitable table);

        /// <summary>
        /// VisitEndOfTable visits the end of Table resource.
        /// </summary>
        /// <param name="table">IVisitable</param>
        void VisitEndOfTable(IVisitable table);

        /// <summary>
        /// VisitStartOfCell visits the start of Cell resource.
        /// </summary>
        /// <param name="cell">IVisitable</param>
        void VisitStartOfCell(IVisitable cell);

        /// <summary>
        /// VisitEndOfCell visits the end of Cell resource.
        /// </summary>
        /// <param name="cell">IVisitable</param>
        void VisitEndOfCell(IVisitable cell);

        /// <summary>
        /// VisitStartOfHeaderFooter visits the start of HeaderFooter resource.
        /// </summary>
        /// <param name="headerFooter">IVisitable</param>
        void VisitStartOfHeaderFooter(IVisitable headerFooter);

        /// <summary>
        /// VisitEndOfHeaderFooter visits the end of HeaderFooter resource.
        /// </summary>
        /// <param name="headerFooter">IVisitable</param>
        void VisitEndOfHeaderFooter(IVisitable headerFooter);

        /// <summary>
        /// VisitStartOfChart visits the start of Chart resource.
        /// </summary>
        /// <param name="chart">IVisitable</param>
        void VisitStartOfChart(IVisitable chart);

        /// <summary>
        /// VisitEndOfChart visits the end of Chart resource.
        /// </summary>
        /// <param name="chart">IVisitable</param>
        void VisitEndOfChart(IVisitable chart);

        /// <summary>
        /// VisitHyperlinks visits the Hyperlinks resource.
        /// </summary>
        /// <param name="hyperlinks">IVisitable</param>
        void VisitHyperlinks(IVisitable hyperlinks);

        /// <summary>
        /// VisitUserShape visits the UserShape resource.
        /// </summary>
        /// <param name="userShape">IVisitable</param>
        void VisitUserShape(IVisitable userShape);

        /// <summary>
        /// VisitStartOfSmartArt visits the start of SmartArt resource.
        /// </summary>
        /// <param name="smartArt">IVisitable</param>
        void VisitStartOfSmartArt(IVisitable smartArt);

        /// <summary>
        /// VisitEndOfSmartArt visits the end of SmartArt resource.
        /// </summary>
        /// <param name="smartArt">IVisitable</param>
        void VisitEndOfSmartArt(IVisitable smartArt);

        /// <summary>
        /// VisitStartOfActiveXControl visits the start of ActiveXControl resource.
        /// </summary>
        /// <param name="activeXControl">IVisitable</param>
        void VisitStartOfActiveXControl(IVisitable activeXControl);

        /// <summary>
        /// VisitEndOfActiveXControl visits the end of ActiveXControl resource.
        /// </summary>
        /// <param name="activeXControl">IVisitable</param>
        void VisitEndOfActiveXControl(IVisitable activeXControl);

        /// <summary>
        /// Factory
        /// </summary>
        IFilterFactory Factory { get; set; }

        //[OPC]
        /// <summary>
        /// Content of current Part
        /// </summary>
        string Content { get; }

        /// <summary>
        /// FilePath of current Part (working directory)
        /// </summary>
        string ExtractedFilePath { get; }

        //Meta-Info to access SDLXLIFF resource
        /// <summary>
        /// RuleType
        /// </summary>
        RuleFileType RuleType { get; set; }

        /// <summary>
        /// Settings
        /// </summary>
        Settings Settings { get; set; }

        /// <summary>
        /// VisitPresentationCollection visitor the data.
        /// </summary>
        /// <param name="presentationCollection">IVisitable</param>
        void VisitPresentationCollection(IVisitable presentationCollection);

        /// <summary>
        /// VisitPowerPointPresentation visitor the data.
        /// </summary>
        /// <param name="powerpointPresentation">IVisitable</param>
        void VisitPowerPointPresentation(IVisitable powerpointPresentation);

        /// <summary>
        /// VisitParagraph visitor the data.
        /// </summary>
        /// <param name="paragraph">IVisitable</param>
        void VisitParagraph(IVisitable paragraph);

        /// <summary>
        /// VisitRawContent visitor the data.
        /// </summary>
        /// <param name="rawContent">IVisitable</param>
        void VisitRawContent(IVisitable rawContent);

        /// <summary>
        /// VisitHyperlink visitor the data.
        /// </summary>
        /// <param name="hyperlink">IVisitable</param>
        void VisitHyperlink(IVisitable hyperlink);

        /// <summary>
        /// VisitBreak visitor the data.
        /// </summary>
        /// <param name="breakResource">IVisitable</param>
        void VisitBreak(IVisitable breakResource);

        /// <summary>
        /// VisitShapes visitor the data.
        /// </summary>
        /// <param name="shape">IVisitable</param>
        void VisitShape(IVisitable shape);

        /// <summary>
        /// VisitDiagrams visitor the data.
        /// </summary>
        /// <param name="diagram">IVisitable</param>
        void VisitDiagram(IVisitable diagram);

        /// <summary>
        /// VisitShapeGroup visitor the data.
        /// </summary>
        /// <param name="shapeGroup">IVisitable</param>
        void VisitShapeGroup(IVisitable shapeGroup);

        /// <summary>
        /// VisitHeaderFooter visitor the data.
        /// </summary>
        /// <param name="headerFooter">IVisitable</param>
        void VisitHeaderFooter(IVisitable headerFooter);

        /// <summary>
        /// VisitTitle visitor the data.
        /// </summary>
        /// <param name="title">IVisitable</param>
        void VisitTitle(IVisitable title);

        /// <summary>
        /// VisitComment visitor the data.
        /// </summary>
        /// <param name="comment">IVisitable</param>
        void VisitComment(IVisitable comment);

        /// <summary>
        /// VisitComments visitor the data.
        /// </summary>
        /// <param name="comments">IVisitable</param>
        void VisitComments(IVisitable comments);

        /// <summary>
        /// VisitTable visitor the data.
        /// </summary>
        /// <param name="table">IVisitable</param>
        void VisitTable(IVisitable table);

        /// <summary>
        /// VisitRow visitor the data.
        /// </summary>
        /// <param name="row">IVisitable</param>
        void VisitRow(IVisitable row);

        /// <summary>
        /// VisitCell visitor the data.
        /// </summary>
        /// <param name="cell">IVisitable</param>
        void VisitCell(IVisitable cell);

        /// <summary>
        /// VisitFootnote visitor the data.
        /// </summary>
        /// <param name="footnote">IVisitable</param>
        void VisitFootnote(IVisitable footnote);

        /// <summary>
        /// VisitEndnote visitor the data.
        /// </summary>
        /// <param name="endnote">IVisitable</param>
        void VisitEndnote(IVisitable endnote);


        /// <summary>
        /// WordArt visitor the data.
        /// </summary>
        /// <param name="wordArt">IVisitable</param>
        void VisitWordArt(IVisitable wordArt);

        /// <summary>
        /// VisitCodeContent visitor the data.
        /// </summary>
        /// <param name="codeContent">IVisitable</param>
        void VisitCodeContent(IVisitable codeContent);

        /// <summary>
        /// VisitTransContent visitor the data.
        /// </summary>
        /// <param name="transContent">IVisitable</param>
        void VisitTransContent(IVisitable transContent);

        /// <summary>
        /// VisitDisplayContent visitor the data.
        /// </summary>
        /// <param name="displayContent">IVisitable</param>
        void VisitDisplayContent(IVisitable displayContent);

        /// <summary>
        /// VisitDocumentProp visitor the data.
        /// </summary>
        /// <param name="documentProp">IVisitable</param>
        void VisitDocumentProp(IVisitable documentProp);

        /// <summary>
        /// VisitTab visitor the data.
        /// </summary>
        /// <param name="tab">IVisitable</param>
        void VisitTab(IVisitable tab);

        /// <summary>
        /// VisitTemplate visiotr the data.
        /// </summary>
        /// <param name="template">IVisitable</param>
        void VisitTemplate(IVisitable template);

        /// <summary>
        /// VisitItemList visitor the data.
        /// </summary>
        /// <param name="itemList">IVisitable</param>
        void VisitItemList(IVisitable itemList);

        /// <summary>
        /// VisitItemAttribute visitor the data.
        /// </summary>
        /// <param name="itemAttribute">IVisitable</param>
        void VisitItemAttribute(IVisitable itemAttribute);

        /// <summary>
        /// VisitItemReference visitor the data.
        /// </summary>
        /// <param name="itemReference">IVisitable</param>
        void VisitItemReference(IVisitable itemReference);

        /// <summary>
        /// VisitItemContainerReference visitor the data.
        /// </summary>
        /// <param name="containerReference">IVisitable</param>
        void VisitItemContainerReference(IVisitable containerReference);

        /// <summary>
        /// VisitSmartArt visitor the data.
        /// </summary>
        /// <param name="smartArt">IVisitable</param>
        void VisitSmartArt(IVisitable smartArt);

        /// <summary>
        /// VisitField visitor the data.
        /// </summary>
        /// <param name="field">IVisitable</param>
        void VisitField(IVisitable field);

        /// <summary>
        /// VisitActiveXControl visitor the data.
        /// </summary>
        /// <param name="activeXControl">IVisitable</param>
        void VisitActiveXControl(IVisitable activeXControl);

        /// <summary>
        /// VisitEquationReference visitor the data.
        /// </summary>
        /// <param name="equationReference">IVisitable</param>
        void VisitEquationReference(IVisitable equationReference);

        /// <summary>
        /// StartOfResource visitor the data.
        /// </summary>
        /// <param name="resource">IVisitable</param>
        void StartOfResource(IVisitable resource);

        /// <summary>
        /// EndOfResource visitor the data.
        /// </summary>
        /// <param name="resource">IVisitable</param>
        void EndOfResource(IVisitable resource);

        /// <summary>
        /// Return Pre-setup resource to customer.
        /// </summary>
        void PresetResource();

        /// <summary>
        /// Resets the content.
        /// </summary>
        void ResetContent();
    }
}
