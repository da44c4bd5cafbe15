/*
 * Declares a visitor that walks a source tree and a target tree together. Each method receives a
 * source node and its counterpart from the target. IVisitable.Accept(IDualVisitor, IVisitable)
 * hands a node this visitor along with its target object. Parameters are typed only as IVisitable,
 * so an implementation must cast each one to the concrete resource it expects. The Factory
 * property gives visits access to an IFilterFactory, which creates resources and visitors by name.
 */
using Garletor.FileTypeSupport.Filters.PowerPoint.Factories;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
	public interface IDualVisitor
    {
        /// <summary>
        /// This is the top-level pair: a source collection and the target collection matched to it.
        /// </summary>
        void VisitPresentationCollection(IVisitable sourceDocCollection, IVisitable targetPresentationCollection);
        void VisitPowerPointPresentation(IVisitable sourcePowerPointPresentation, IVisitable targetPowerPointPresentation);
        void VisitParagraph(IVisitable sourceParagraph, IVisitable targetParagraph);
        void VisitRawContent(IVisitable sourceRawContent, IVisitable targetRawContent);
        void VisitFieldInfo(IVisitable sourceFieldInfo, IVisitable targetFieldInfo);
        void VisitBreak(IVisitable sourceBreak, IVisitable targetBreak);
        void VisitShape(IVisitable sourceShape, IVisitable targetShape);
        /// <summary>
        /// Reference nodes get their own methods, separate from the shape, group and word-art
        /// nodes, so an implementation can treat a reference differently from the content itself.
        /// </summary>
        void VisitShapeRef(IVisitable sourceShapeRef, IVisitable targetShapeRef);
        void VisitShapeGroup(IVisitable sourceShapeGroup, IVisitable targetShapeGroup);
        void VisitShapeGroupRef(IVisitable sourceShapeGroupRef, IVisitable targetShapeGroupRef);
        void VisitComment(IVisitable sourceComment, IVisitable targetComment);
        void VisitTable(IVisitable sourceTable, IVisitable targetTable);
        void VisitRow(IVisitable sourceRow, IVisitable targetRow);
        void VisitCell(IVisitable sourceCell, IVisitable targetCell);
        void VisitFootnote(IVisitable sourceFootnote, IVisitable targetFootnote);
        void VisitEndnote(IVisitable sourceEndnote, IVisitable targetEndnote);
        /// <summary>
        /// The parameter names say PowerPointArt while the method says WordArt, and both refer to
        /// the same pair of nodes.
        /// </summary>
        void VisitWordArt(IVisitable sourcePowerPointArt, IVisitable targetPowerPointArt);
        void VisitHeader(IVisitable sourceHeader, IVisitable targetHeader);
        void VisitFooter(IVisitable sourceFooter, IVisitable targetFooter);
        void VisitCodeContent(IVisitable sourceCodeContent, IVisitable targetCodeContent);
        void VisitTransContent(IVisitable sourceTransContent, IVisitable targetTransContent);
        void VisitDisplayContent(IVisitable sourceDisplayContent, IVisitable targetDisplayContent);
        void VisitWordArtRef(IVisitable sourcePowerPointArtRef, IVisitable targetPowerPointArtRef);
        void VisitDocumentProp(IVisitable sourceDocumentProp, IVisitable targetDocumentProp);
        void VisitCustomXml(IVisitable sourceCustomXml, IVisitable targetCustomXml);
        void VisitTab(IVisitable sourceTab, IVisitable targetTab);
        /// <summary>
        /// The property is settable, so the factory can be assigned after the visitor is
        /// constructed. IVisitor declares the same property.
        /// </summary>
        IFilterFactory Factory { get; set; }
    }
}
