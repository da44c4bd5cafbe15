using System;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.PowerPoint.Factories;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Generator
{
    /// <summary>
    /// Provides the base class for build visitor implementations. Derived
    /// visitors override the visit operations they handle; the remaining
    /// operations are not implemented by this base visitor.
    /// </summary>
    internal abstract class AbstractBuildVisitor : IVisitor
    {
        protected string _TargetContent;

        /// <summary>
        /// Target document being constructed.
        /// </summary>
        public IVisitable TargetDocument
        {
            get;
            set;
        }

        /// <summary>
        /// Source document being read.
        /// </summary>
        public IVisitable SourceDocument
        {
            get;
            set;
        }

        /// <summary>
        /// Get/Set the factory.
        /// </summary>
        public IFilterFactory _Factory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets the filter settings
        /// </summary>
        public Settings Settings
        {
            get;
            set;
        }

        /// <summary>
        /// Initialize the build visitor.
        /// </summary>
        /// <param name="factory"></param>
        /// <param name="sourceDocument"></param>
        public virtual void Initialize(IFilterFactory factory, IVisitable sourceDocument)
        {
            _Factory = factory;
            SourceDocument = sourceDocument;
        }

        /// <summary>
        /// Gets or sets the factory associated with the filter.
        /// </summary>
        public IFilterFactory Factory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the content for the target document.
        /// </summary>
        public string Content 
        {
            get
            {
                return _TargetContent;
            }
        }

        /// <summary>
        /// Provides the rule type being processed.
        /// </summary>
        public RuleFileType RuleType
        {
            get;
            set;
        }

        public string ExtractedFilePath
        {
            get;
            set;
        }

        #region interface methods

        /// <summary>
        /// Signals the start of a resource.
        /// </summary>
        /// <param name="resource"></param>
        public void StartOfResource(IVisitable resource)
        {
            resource.StartOfResource(this);
        }

        /// <summary>
        /// Signals the end of a resource.
        /// </summary>
        /// <param name="resource"></param>
        public void EndOfResource(IVisitable resource)
        {
            resource.EndOfResource(this);
        }

        /// <summary>
        /// Sets the current resource for editing.
        /// </summary>
        public void PresetResource()
        {
        }

        /// <summary>
        /// Resets the content.
        /// </summary>
        public void ResetContent()
        {
        }

        /// <summary>
        /// Visits a presentation collection.
        /// </summary>
        /// <param name="presentationCollection"></param>
        public virtual void VisitPresentationCollection(IVisitable presentationCollection)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a powerpoint presentation.
        /// </summary>
        /// <param name="powerpointPresentation"></param>
        public virtual void VisitPowerPointPresentation(IVisitable powerpointPresentation)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits paragraph.
        /// </summary>
        /// <param name="paragraph"></param>
        public virtual void VisitParagraph(IVisitable paragraph)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits raw content.
        /// </summary>
        /// <param name="rawContent"></param>
        public virtual void VisitRawContent(IVisitable rawContent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a hyperlink.
        /// </summary>
        /// <param name="hyperlink"></param>
        public virtual void VisitHyperlink(IVisitable hyperlink)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a field.
        /// </summary>
        /// <param name="fieldInfo"></param>
        public virtual void VisitField(IVisitable fieldInfo)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a break.
        /// </summary>
        /// <param name="breakResource"></param>
        public virtual void VisitBreak(IVisitable breakResource)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits a page item.
        /// </summary>
        /// <param name="pageItem"></param>
        public virtual void VisitPageItem(IVisitable pageItem)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a shape resource.
        /// </summary>
        /// <param name="shape"></param>
        public virtual void VisitShape(IVisitable shape)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits a diagram resource.
        /// </summary>
        /// <param name="diagram"></param>
        public virtual void VisitDiagram(IVisitable diagram)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits a user shape resource.
        /// </summary>
        /// <param name="userShape"></param>
        public virtual void VisitUserShape(IVisitable userShape)
        {
            throw new NotImplementedException();
        }

        public virtual void VisitShapeGroup(IVisitable shapeGroup)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a smartart resource.
        /// </summary>
        /// <param name="smartArt"></param>
        public virtual void VisitSmartArt(IVisitable smartArt)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits a header / footer.
        /// </summary>
        /// <param name="headerFooter"></param>
        public virtual void VisitHeaderFooter(IVisitable headerFooter)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits a title item.
        /// </summary>
        /// <param name="title"></param>
        public virtual void VisitTitle(IVisitable title)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a comment.
        /// </summary>
        /// <param name="comment"></param>
        public virtual void VisitComment(IVisitable comment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits comments
        /// </summary>
        /// <param name="comment"></param>
        public virtual void VisitComments(IVisitable comment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a table resource.
        /// </summary>
        /// <param name="table"></param>
        public virtual void VisitTable(IVisitable table)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits a row resource.
        ///</summary>
        /// <param name="row"></param>
        public virtual void VisitRow(IVisitable row)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a cell resource.
        /// </summary>
        /// <param name="cell"></param>
        public virtual void VisitCell(IVisitable cell)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a footnote resource.
        /// </summary>
        /// <param name="footnote"></param>
        public virtual void VisitFootnote(IVisitable footnote)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits an endnote resource.
        /// </summary>
        /// <param name="endnote"></param>
        public virtual void VisitEndnote(IVisitable endnote)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits a wordart resource.
        /// </summary>
        /// <param name="wordArt"></param>
        public virtual void VisitWordArt(IVisitable wordArt)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visit a symbol resource
        /// </summary>
        /// <param name="symbol"></param>
        public virtual void VisitSymbol(IVisitable symbol)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Vistis codecontent.
        /// </summary>
        /// <param name="codeContent"></param>
        public virtual void VisitCodeContent(IVisitable codeContent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Vistis transcontent.
        /// </summary>
        /// <param name="transContent"></param>
        public virtual void VisitTransContent(IVisitable transContent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Vistis displaycontent.
        /// </summary>
        /// <param name="displayContent"></param>
        public virtual void VisitDisplayContent(IVisitable displayContent)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Vistis a document property.
        /// </summary>
        /// <param name="documentProp"></param>
        public virtual void VisitDocumentProp(IVisitable documentProp)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Vistis an element.
        /// </summary>
        /// <param name="element"></param>
        public virtual void VisitElement(IVisitable element)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Vistis a tab.
        /// </summary>
        /// <param name="tab"></param>
        public virtual void VisitTab(IVisitable tab)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Vistis a template.
        /// </summary>
        /// <param name="template"></param>
        public virtual void VisitTemplate(IVisitable template)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits an item list.
        /// </summary>
        /// <param name="itemList"></param>
        public virtual void VisitItemList(IVisitable itemList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits an item attribute.
        /// </summary>
        /// <param name="itemAttribute"></param>
        public virtual void VisitItemAttribute(IVisitable itemAttribute)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits an item reference.
        /// </summary>
        /// <param name="itemReference"></param>
        public virtual void VisitItemReference(IVisitable itemReference)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits an insert.
        /// </summary>
        /// <param name="insert"></param>
        public virtual void VisitInsert(IVisitable insert)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Vistis a start of a table.
        /// </summary>
        /// <param name="table"></param>
        public void VisitStartOfTable(IVisitable table)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Vistis a end of a table.
        /// </summary>
        /// <param name="table"></param>
        public void VisitEndOfTable(IVisitable table)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Vistis a start of a cell.
        /// </summary>
        /// <param name="cell"></param>
        public void VisitStartOfCell(IVisitable cell)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Vistis a end of a cell.
        /// </summary>
        /// <param name="cell"></param>
        public void VisitEndOfCell(IVisitable cell)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits a container item reference.
        /// </summary>
        /// <param name="containerReference"></param>
        public virtual void VisitItemContainerReference(IVisitable containerReference)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits an ActiveX control item.
        /// </summary>
        /// <param name="activeXControl"></param>
        public virtual void VisitActiveXControl(IVisitable activeXControl)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits an equation item.
        /// </summary>
        /// <param name="equationReference"></param>
        public virtual void VisitEquationReference(IVisitable equationReference)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits the presentation.
        /// </summary>
        /// <param name="presentation"></param>
        public virtual void VisitStartOfPresentation(IVisitable presentation)
        {
        }

        /// <summary>
        /// Visits the start of the handoutMaster.
        /// </summary>
        /// <param name="handoutMaster"></param>
        public virtual void VisitStartOfHandoutMaster(IVisitable handoutMaster)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the end of the handoutMaster
        /// </summary>
        /// <param name="handoutMaster"></param>
        public virtual void VisitEndOfHandoutMaster(IVisitable handoutMaster)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the start of the notesMaster.
        /// </summary>
        /// <param name="notesMaster"></param>
        public virtual void VisitStartOfNotesMaster(IVisitable notesMaster)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the end of the notesMaster
        /// </summary>
        /// <param name="notesMaster"></param>
        public virtual void VisitEndOfNotesMaster(IVisitable notesMaster)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the start of the slideMaster.
        /// </summary>
        /// <param name="slideMaster"></param>
        public virtual void VisitStartOfSlideMaster(IVisitable slideMaster)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the end of the slideMaster
        /// </summary>
        /// <param name="slideMaster"></param>
        public virtual void VisitEndOfSlideMaster(IVisitable slideMaster)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the start of the slideLayout.
        /// </summary>
        /// <param name="slideLayout"></param>
        public virtual void VisitStartOfSlideLayout(IVisitable slideLayout)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the end of the slideLayout
        /// </summary>
        /// <param name="slideLayout"></param>
        public virtual void VisitEndOfSlideLayout(IVisitable slideLayout)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the start of the slide.
        /// </summary>
        /// <param name="Slide"></param>
        public virtual void VisitStartOfSlide(IVisitable Slide)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the end of the slide
        /// </summary>
        /// <param name="Slide"></param>
        public virtual void VisitEndOfSlide(IVisitable Slide)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits the shape group.
        /// </summary>
        /// <param name="shape"></param>
        public virtual void VisitStartOfShapeGroup(IVisitable shape)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits the end of the shape group.
        /// </summary>
        /// <param name="shape"></param>
        public virtual void VisitEndOfShapeGroup(IVisitable shape)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits the user shapes.
        /// </summary>
        /// <param name="userShapes"></param>
        public virtual void VisitStartOfUserShapes(IVisitable userShapes)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the end of the user shapes.
        /// </summary>
        /// <param name="userShapes"></param>
        public virtual void VisitEndOfUserShapes(IVisitable userShapes)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the notes.
        /// </summary>
        /// <param name="Notes"></param>
        public virtual void VisitStartOfNotes(IVisitable Notes)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the end of the notes.
        /// </summary>
        /// <param name="Notes"></param>
        public virtual void VisitEndOfNotes(IVisitable Notes)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the header footer.
        /// </summary>
        /// <param name="headerFooter"></param>
        public virtual void VisitStartOfHeaderFooter(IVisitable headerFooter)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Visits the end of the header footer.
        /// </summary>
        /// <param name="headerFooter"></param>
        public virtual void VisitEndOfHeaderFooter(IVisitable headerFooter)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Vistis a start of chart.
        /// </summary>
        /// <param name="chart"></param>
        public virtual void VisitStartOfChart(IVisitable chart)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Vistis a end of chart.
        /// </summary>
        /// <param name="chart"></param>
        public virtual void VisitEndOfChart(IVisitable chart)
        {
            throw new NotImplementedException();

        }

        public void VisitHyperlinks(IVisitable hyperlinks)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Vistis a start of smartArt.
        /// </summary>
        /// <param name="chart"></param>
        public virtual void VisitStartOfSmartArt(IVisitable chart)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Vistis a end of smartArt.
        /// </summary>
        /// <param name="chart"></param>
        public virtual void VisitEndOfSmartArt(IVisitable chart)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Vistis a start of an ActiveX control.
        /// </summary>
        /// <param name="activeXControl"></param>
        public virtual void VisitStartOfActiveXControl(IVisitable activeXControl)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Vistis a end of an ActiveX control.
        /// </summary>
        /// <param name="activeXControl"></param>
        public virtual void VisitEndOfActiveXControl(IVisitable activeXControl)
        {
            throw new NotImplementedException();

        }
        #endregion
    }
}
