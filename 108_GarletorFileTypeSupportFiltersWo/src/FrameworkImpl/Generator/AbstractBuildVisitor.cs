using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Filters.Word.Common;
using Garletor.FileTypeSupport.Filters.Word.Factories;

namespace Garletor.FileTypeSupport.Filters.Word.FrameworkImpl.Generator
{
    #region AbstractBuildVisitor
    /// <summary>
    /// AbstractBuildVisitor implements the IVisitor interface for all classes used
    /// to build content for an MSWord document.
    /// This is the default implementation for all build visitors.
    /// </summary>
    /// <seealso cref="Garletor.FileTypeSupport.Filters.Word.Common.IVisitor"/>
    class AbstractBuildVisitor : IVisitor
    {
        #region Variables
        /// <summary>
        /// Stays null until a subclass assigns it, so Content returns null for a visitor that has
        /// produced nothing.
        /// </summary>
        protected string _TargetContent = null;
        #endregion //Variables

        #region IVisitor Members

        /// <summary>
        /// Every handler in this class throws NotImplementedException unless a subclass overrides
        /// it. A build visitor that meets an element kind it does not override fails at that
        /// element instead of skipping its content.
        /// </summary>
        public virtual void VisitStartOfElement(IVisitable template)
         {
             throw new NotImplementedException();
         }

        /// <summary>
        /// Pairs with VisitStartOfElement. A subclass overriding one should override the other.
        /// </summary>
        public virtual void VisitEndOfElement(IVisitable template)
         {
             throw new NotImplementedException();
         }

        /// <summary>
        /// Specify if the visitor will visit embedded file content. 
        /// </summary>
        /// <param name="template">The current Visitable object</param>
        public virtual void VisitStartOfTemplate(IVisitable template)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify if the visitor will no longer visit embedded file.
        /// </summary>
        /// <param name="template">The current Visitable object</param>
        public virtual void VisitEndOfTemplate(IVisitable template)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Expose how the visitor will visit all the rows in a table
        /// </summary>
        /// <param name="table">The table to visit</param>
        public virtual void VisitStartOfTable(IVisitable table)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// End visiting all the rows in a table
        /// </summary>
        /// <param name="table">The current Visitable object</param>
        public virtual void VisitEndOfTable(IVisitable table)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Expose how the visitor will visit the content of a cell
        /// </summary>
        /// <param name="cell">The current Visitable object</param>
        public virtual void VisitStartOfCell(IVisitable cell)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// End of visiting the content of a cell
        /// </summary>
        /// <param name="cell">The current Visitable object</param>
        public virtual void VisitEndOfCell(IVisitable cell)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit the content of foonotes in the document
        /// </summary>
        /// <param name="footnote">The current Visitable object</param>
        public virtual void VisitStartOfFootnote(IVisitable footnote)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will no longer visit the content of foonotes in the document
        /// </summary>
        /// <param name="footnote">The current Visitable object</param>
        public virtual void VisitEndOfFootnote(IVisitable footnote)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Expose that the visitor will visit the content of headers and footers in the document
        /// </summary>
        /// <param name="headerFooter">The current Visitable object</param>
        public virtual void VisitStartOfHeaderFooter(IVisitable headerFooter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will no longer visit the content of headers and footers in the document.
        /// </summary>
        /// <param name="headerFooter">The current Visitable object</param>
        public virtual void VisitEndOfHeaderFooter(IVisitable headerFooter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Indicate that the visitor will visit the content of a page type item."
        /// </summary>
        /// <param name="pageItem">The current Visitable object</param>
        public virtual void VisitStartOfPageItem(IVisitable pageItem)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// End visiting the contents of a page type item.
        /// </summary>
        /// <param name="pageItem">The current Visitable object</param>
        public virtual void VisitEndOfPageItem(IVisitable pageItem)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Indicate that the visitor will visit all the cells in a row
        /// </summary>
        /// <param name="row"></param>
        public virtual void VisitStartOfRow(IVisitable row)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// End of visiting all the cells in a row
        /// </summary>
        /// <param name="row"></param>
        public virtual void VisitEndOfRow(IVisitable row)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit the content of shape groups in the document
        /// </summary>
        /// <param name="shape">The current Visitable object</param>
        public virtual void VisitStartOfShapeGroup(IVisitable shape)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will no longer visit the content of shape groups in the document
        /// </summary>
        /// <param name="shape">The current Visitable object</param>
        public virtual void VisitEndOfShapeGroup(IVisitable shape)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Indicate that the visitor will visit the content of a smart art"
        /// </summary>
        /// <param name="smartArt">The current Visitable object</param>
        public virtual void VisitStartOfSmartArt(IVisitable smartArt)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Indicate that the visitor will exit the content of a smart art"
        /// </summary>
        /// <param name="smartArt">The current Visitable object</param>
        public virtual void VisitEndOfSmartArt(IVisitable smartArt)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Indicate that the visitor will visit the content of a chart"
        /// </summary>
        /// <param name="chart">The current Visitable object</param>
        public virtual void VisitStartOfChart(IVisitable chart)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Indicate that the visitor will exit the content of a chart"
        /// </summary>
        /// <param name="chart">The current Visitable object</param>
        public virtual void VisitEndOfChart(IVisitable chart)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Specify that the visitor will visit the content of endnote in the document
        /// </summary>
        /// <param name="endnote">The current Visitable object</param>
        public virtual void VisitStartOfEndnote(IVisitable endnote)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will no longer visit the content of endnote in the document
        /// </summary>
        /// <param name="endnote">The current Visitable object</param>
        public virtual void VisitEndOfEndnote(IVisitable endnote)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit the content of comments in the document
        /// </summary>
        /// <param name="comment">The current Visitable object</param>
        public virtual void VisitStartOfComment(IVisitable comment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will no longer visit the content of comments in the document
        /// </summary>
        /// <param name="comment">The current Visitable object</param>
        public virtual void VisitEndOfComment(IVisitable comment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit the content of customXml in the document
        /// </summary>
        /// <param name="customXml">The current Visitable object</param>
        public virtual void VisitStartOfCustomXml(IVisitable customXml)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Specify that the visitor will no longer visit the content of customXml in the document
        /// </summary>
        /// <param name="customXml">The current Visitable object</param>
        public virtual void VisitEndOfCustomXml(IVisitable customXml)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit the content of ContentControl in the document
        /// </summary>
        /// <param name="contentControl">The current Visitable object</param>
        public virtual void VisitContentControl(IVisitable contentControl)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit the bookmark in the document
        /// </summary>
        /// <param name="bookmark">The current Visitable object</param>
        public virtual void VisitBookmark(IVisitable bookmark)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit the restrict editing in the document
        /// </summary>
        /// <param name="restrictEditing">The current Visitable object</param>
        public virtual void VisitRestrictEditing(IVisitable restrictEditing)
        {
            throw new NotImplementedException();
        }

        public virtual VisitorType Type
        {
            // Virtual so a derived visitor can report another VisitorType. The base value marks
            // every subclass as a build visitor by default.
            get { return VisitorType.BuildVisitor; }
        }

        /// <summary>
        /// Only a caller or subclass sets this. Initialize leaves it unchanged.
        /// </summary>
        public IVisitable TargetDocument { get; set; }
        /// <summary>
        /// Set by Initialize to the document passed in, which may be null if the caller passes
        /// null.
        /// </summary>
        public IVisitable SourceDocument { get; set; }

        /// <summary>
        /// Written by Initialize. Factory below is a different property and is set there as well.
        /// </summary>
        public IFilterFactory _Factory { get; set; }
        /// <summary>
        /// Assigns both _Factory and Factory. The two are separate auto-properties that receive the
        /// same factory. TargetDocument is not set here.
        /// Subclasses that override this should call the base so Settings and SourceDocument are
        /// filled before any visit.
        /// </summary>
        public virtual void Initialize(IFilterFactory factory, IVisitable sourceDocument,Settings settings)
        {
            _Factory = factory;
            Factory = factory;
            // Settings is stored as given, with no copy and no null check.
            Settings = settings;
            SourceDocument = sourceDocument;
        }

        /// <summary>
        /// Throws until overridden. A subclass that builds a whole document has to supply both this
        /// and the matching end handler.
        /// </summary>
        public virtual void VisitStartOfWordDocument(IVisitable wordDocument)
         {
             throw new NotImplementedException();
         }

        public virtual void VisitEndOfWordDocument(IVisitable wordDocument)
         {
             throw new NotImplementedException();
         }

        /// <summary>
        /// Handle to the Factory that manages the MS etraction process
        /// </summary>
        /// <see cref="Garletor.FileTypeSupport.Filters.Word.Factories.IFilterFactory"/>
        public IFilterFactory Factory { get; set; }

        /// <summary>
        /// A string containing all output of the build process.
        /// </summary>
        public String Content { get { return _TargetContent; } }
        #endregion //IVisitor Members

        #region IFilter Members

        /// <summary>
        /// Filled by Initialize. It is read back as given, so changes made by the caller after
        /// Initialize are visible here when the caller keeps the same object.
        /// </summary>
        public Settings Settings { get; set; }

        #endregion

        #region IGenerateFile Members

        public String ExtractedFilePath { get; set; }

        /// <summary>
        /// Not virtual, so a subclass cannot change how a resource start is dispatched, only hide
        /// it with new.
        /// </summary>
        public void StartOfResource(IVisitable resource)
        {
            // Hands control back to the resource with this visitor, so the resource decides how it
            // is visited. A null resource throws NullReferenceException here.
            resource.StartOfResource(this);
        }

        public void EndOfResource(IVisitable resource)
        {
            // Mirrors StartOfResource. Callers should pair each start with an end on the same
            // resource.
            resource.EndOfResource(this);
        }

        /// <summary>
        /// Does nothing and is not virtual, so a subclass can only hide it with new, not override
        /// it.
        /// </summary>
        public void PresetResource()
        {
        }

        /// <summary>
        /// Defines any special clean up required after the file has been generated.
        /// </summary>
        public virtual void ResetContent()
        {
        }
        #endregion //IGenerateFile Members

        #region IVisitor Members

        /// <summary>
        /// Pass through to the external document collection built from the current one by the Extractor.
        /// </summary>
        /// <param name="docCollection"></param>
        public virtual void VisitDocumentCollection(IVisitable docCollection)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Pass through to the external document build from the current one by the Extractor.
        /// We use this visitor when we are changing the content of the original object.
        /// </summary>
        /// <param name="wordDocument"></param>
        public virtual void VisitWordDocument(IVisitable wordDocument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Handle the current paragraph 
        /// </summary>
        /// <param name="paragraph"></param>
        public virtual void VisitParagraph(IVisitable paragraph)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Handle the current rawContent
        /// </summary>
        /// <param name="rawContent"></param>
        public virtual void VisitRawContent(IVisitable rawContent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Handle the current hyperlink
        /// </summary>
        /// <param name="hyperlink"></param>
        public virtual void VisitHyperlink(IVisitable hyperlink)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Handle the Visitable field resource
        /// </summary>
        /// <param name="fieldInfo"></param>
        public virtual void VisitField(IVisitable fieldInfo)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws until overridden.
        /// </summary>
        public virtual void VisitSpecialText(IVisitable specialText)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Break Visitor 
        /// </summary>
        /// <param name="breakResource"></param>
        public virtual void VisitBreak(IVisitable breakResource)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Visit a Page type item
        /// </summary>
        /// <param name="pageItem"></param>
        public virtual void VisitPageItem(IVisitable pageItem)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Handle the Visitable shape resource
        /// </summary>
        /// <param name="shape"></param>
        public virtual void VisitShape(IVisitable shape)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Handle the Visitable shapegroup resource
        /// </summary>
        /// <param name="shapeGroup"></param>
        public virtual void VisitShapeGroup(IVisitable shapeGroup)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Handle the comment
        /// </summary>
        /// <param name="comment"></param>
        public virtual void VisitComment(IVisitable comment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable CommentReference object
        /// </summary>
        /// <param name="commentRef">The current Visitable object</param>
        public virtual void VisitCommentReference(IVisitable commentRef)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable Table object
        /// </summary>
        /// <param name="table">The current Visitable object</param>
        public virtual void VisitTable(IVisitable table)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable Table Row object
        /// </summary>
        /// <param name="row">The current Visitable object</param>
        public virtual void VisitRow(IVisitable row)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable Table Cell object
        /// </summary>
        /// <param name="cell">The current Visitable object</param>
        public virtual void VisitCell(IVisitable cell)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable footnote object
        /// </summary>
        /// <param name="footnote">The current Visitable object</param>
        public virtual void VisitFootnote(IVisitable footnote)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable endnote object
        /// </summary>
        /// <param name="endnote">The current Visitable object</param>
        public virtual void VisitEndnote(IVisitable endnote)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable WordArt object
        /// </summary>
        /// <param name="wordArt">The current Visitable object</param>
        public virtual void VisitWordArt(IVisitable wordArt)
        {
            throw new NotImplementedException();
        }
      
        /// <summary>
        /// Visitor of a Visitable Symbol 
        /// </summary>
        /// <param name="symbol"></param>
        public virtual void VisitSymbol(IVisitable symbol)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable SmartArt 
        /// </summary>
        /// <param name="smartart"></param>
        public virtual void VisitSmartArt(IVisitable smartart)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Visitor of a Visitable CodeContent 
        /// </summary>
        /// <param name="codeContent"></param>
        public virtual void VisitCodeContent(IVisitable codeContent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable TransContent 
        /// </summary>
        /// <param name="transContent"></param>
        public virtual void VisitTransContent(IVisitable transContent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Diaplay Content Display 
        /// </summary>
        /// <param name="displayContent"></param>
        public virtual void VisitDisplayContent(IVisitable displayContent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws until overridden.
        /// </summary>
        public virtual void VisitDocumentProp(IVisitable documentProp)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws until overridden.
        /// </summary>
        public virtual void VisitElement(IVisitable element)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws until overridden.
        /// </summary>
        public virtual void VisitTab(IVisitable tab)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws until overridden.
        /// </summary>
        public virtual void VisitPositionalTab(IVisitable tab)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable Template 
        /// </summary>
        /// <param name="template"></param>
        public virtual void VisitTemplate(IVisitable template)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable List with List items, ListItemAttributes and ItemreferenCe
        /// </summary>
        /// <param name="itemList"></param>
        public virtual void VisitItemList(IVisitable itemList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable ListItemAttribute 
        /// </summary>
        /// <param name="itemAttribute"></param>
        public virtual void VisitItemAttribute(IVisitable itemAttribute)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable ItemReference, we currently (6/2007) track itemreferences and their itemLists as one
        /// any interaction with itemreference is controlled at the ItemList level.
        /// </summary>
        /// <param name="itemReference"></param>
        public virtual void VisitItemReference(IVisitable itemReference)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable Insert resource
        /// </summary>
        /// <param name="insert"></param>
        public virtual void VisitInsert(IVisitable insert)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Throws until overridden.
        /// </summary>
        public virtual void VisitFieldReference(IVisitable fieldReference)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws until overridden.
        /// </summary>
        public virtual void VisitDiagram(IVisitable diagram)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Throws until overridden.
        /// </summary>
        public virtual void VisitTitle(IVisitable title)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The parameter is named title, but this is the start-of-user-shapes handler. It throws
        /// until overridden.
        /// </summary>
        public virtual void VisitStartOfUserShapes(IVisitable title)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Ends the user-shapes block opened by VisitStartOfUserShapes and throws until overridden.
        /// </summary>
        public virtual void VisitEndOfUserShapes(IVisitable title)
        {
            throw new NotImplementedException();
        }
        
        
        /// <summary>
        /// Throws until overridden.
        /// </summary>
        public virtual void VisitTranslatable(IVisitable translatableTemplate)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit the content of wordart in the document
        /// </summary>
        /// <param name="wordArt">The current Visitable object</param>
        public void VisitStartOfWordArt(IVisitable wordArt)
        {
            // Not virtual, so a subclass cannot override it. A call through this class always
            // throws NotImplementedException.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will no longer visit the content of wordart in the document
        /// </summary>
        /// <param name="wordArt">The current Visitable object</param>
        public void VisitEndOfWordArt(IVisitable wordArt)
        {
            // Not virtual, like VisitStartOfWordArt, so a call through this class always throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable Form Control resource
        /// </summary>
        /// <param name="formControl">The current Visitable object</param>
        public virtual void VisitFormControls(IVisitable formControl)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visitor of a Visitable Document Property resource
        /// </summary>
        /// <param name="documentProperty">The current Visitable object</param>
        public virtual void VisitDocumentProperty(IVisitable documentProperty)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit the content of formcontrol in the document
        /// </summary>
        /// <param name="formControl">The current Visitable object</param>
        public virtual void VisitStartOfFormControl(IVisitable formControl)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will no longer visit the content of formcontrol in the document
        /// </summary>
        /// <param name="formControl">The current Visitable object</param>
        public virtual void VisitEndOfFormControl(IVisitable formControl)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Specify that the visitor will visit a revision in the document
        /// </summary>
        /// <param name="revision">The current Visitable object</param>
        public void VisitRevision(IVisitable revision)
        {
            // Not virtual. A call through this class always throws NotImplementedException.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Provide the option of updating progress as we go!
        /// </summary>
        public void UpdateProgress()
        {
            // Not virtual. Any call, including one made only to report progress, always throws
            // NotImplementedException.
            throw new NotImplementedException();
        }

        #endregion
    }

    #endregion
}
