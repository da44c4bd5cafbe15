/*
 * Declares what a visitor over the IDML data containers must provide: one method per container
 * type, start and end hooks for resources and special tags, and some reset and option hooks. Every
 * method returns void, so a visitor keeps its result in its own state and exposes it through
 * Content. The interface only lists signatures and fixes no call order, so an order such as start
 * before end comes from the code that drives the visitor.
 */
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    #region IVisitor

    /// <summary>
    /// Interface for the visitor pattern for when a complete file is visited.
    /// </summary>
    public interface IVisitor
    {
        /// <summary>
        /// The property has a setter, so code holding only the interface can assign a factory after
        /// the visitor is created.
        /// </summary>
        IFilterFactory Factory { get; set; }
        /// <summary>
        /// This property contains the full, reconstructed IDML content. The content
        /// is reconstructed from the IDML data containers which this class visits.
        /// </summary>
        string Content { get; }


        //DataContainers

        void VisitDocument(CDocument document);
        /// <summary>
        /// This file does not import System.IO, so FileInfo here is found through the Garletor
        /// namespaces, not System.IO.FileInfo.
        /// </summary>
        void VisitFileInfo(FileInfo fileInfo);
        void VisitFileInfoDesc(FileInfoDesc fileInfoDesc);
        void VisitSubFileInfoDesc(SubFileInfoDesc fileInfoDesc);
        void VisitFileInfoItem(FileInfoItem fileInfoItem);
        void VisitFileInfoListItem(FileInfoListItem fileInfoListItem);
        void VisitMasterSpread(CMasterSpread masterSpread);
        void VisitSpread(CSpread spread);
        void VisitParagraphStyleRange(CParaStyleRange paragraphStyleRange);
        void VisitCharacterStyleRange(CCharStyleRange characterStyleRange);
        void VisitCrossReference(CCrossReference crossReference);
        void VisitCrossRefFormat(CCrossRefFormat crossRefFormat);
        void VisitCrossRefFormatBlock(CCrossRefFormatBlock crossRefFormatBlock);
        void VisitSection(CSection section);
        void VisitSectionPrefix(SectionPrefix sectionPrefix);
        void VisitParagraphDestination(CParagraphDestination paragraphDestination);
        void VisitTable(CTable table);
        void VisitTableRef(CTableReference tableRef);
        void VisitTableCell(CTableCell tableCell);
        void VisitNote(CNote note);
        void VisitNoteRef(CNoteReference noteRef);
        void VisitRawContent(CRawContent rawContent);
        /// <summary>
        /// Each visit method has its own name, so overloads never choose between them; the caller
        /// picks this one, and any type derived from AItemReference can be passed.
        /// </summary>
        void VisitPageItemReference(AItemReference pageItemRef);
        void VisitPowerMathEquation(CPowerMathEquation powerMathEquation);
        /// <summary>
        /// The same holds here: any type derived from APageItemContainer can be passed to this
        /// method.
        /// </summary>
        void VisitPageItem(APageItemContainer pageItem);
        void VisitFootnote(CFootnote footnote);
        void VisitFootnoteRef(CFootnoteReference footnoteRef);
        /// <summary>
        /// These three methods take the same CEndnoteRange type, so only the method the caller
        /// picks tells whether the whole range, its start or its end is being reported.
        /// </summary>
        void VisitEndnoteRange(CEndnoteRange endnoteRange);
        void VisitEndnoteRangeStartInStory(CEndnoteRange endnoteRange);
        void VisitEndnoteRangeEndInStory(CEndnoteRange endnoteRange);
        void VisitEndnoteReference(CEndnoteReference endnoteReference);
        void VisitBreak(CBreak objBreak);
        void VisitTextVariable(CTextVariable textVariable);
        /// <summary>
        /// The before and after variants take their own types, separate from CTextVariable and
        /// CTextVariableReference.
        /// </summary>
        void VisitTextVariableBefore(CTextVariableBefore textVariableBefore);
        void VisitTextVariableAfter(CTextVariableAfter textVariableAfter);
        void VisitTextVariableRef(CTextVariableReference textVariableRef);
        void VisitBulletNumbering(CBulletAndNumber bulletNumbering);
        void VisitBullet(CBullet bullet);
        void VisitNumberBullet(CNumberBullet numberBullet);
        void VisitIndex(CIndex index);
        void VisitToc(CTOC toc);        
        void VisitStory(CStory story);
        void VisitSpecialTag(CSpecialTag specialTag);
        void VisitHyperlink(CHyperlinkTextSource hyperlink);
        void VisitHyperlinkTextDestination(CHyperlinkTextDestination hyperlinkTextDestination);
        /// <summary>
        /// This method gets no argument, so a visitor that needs to know which story ends must
        /// remember it from earlier calls.
        /// </summary>
        void VisitEndOfStory();

        //Generic Content
        void StartOfResource(AResource resource);
        /// <summary>
        /// Takes the same type as StartOfResource; nothing in the interface makes callers pair the
        /// two calls.
        /// </summary>
        void EndOfResource(AResource resource);
        /// <summary>
        /// VisitSpecialTag, this method and VisitEndOfSpecialTag all take CSpecialTag and differ
        /// only by name.
        /// </summary>
        void VisitStartOfSpecialTag(CSpecialTag specialTag);
        void VisitEndOfSpecialTag(CSpecialTag specialTag);

        //Complex content
        void VisitInserts(CInserts inserts);

        //Index
        void VisitIndexReference(CIndexReference indexReference);

        //Hidden Conditional text
        void VisitHdnCondTextRef(CHdnCondTextReference hdnCondTextReference);
        void VisitHiddenConditionalText(HiddenConditionalText hiddenConditionalText);

        void VisitParagraphStyle(CParaStyle paragraphStyle);
        void VisitButton(CButton button);
        void VisitTextFrame(CTextFrame textFrame);
        void VisitEndnoteTextFrame(CEndnoteTextFrame endnoteTextFrame);
        void VisitButtonUrlReference(CButtonUrlReference buttonUrlReference);
        /// <summary>
        /// These two take no arguments and return nothing; the interface leaves their effect on
        /// Content to each implementation.
        /// </summary>
        void PreSetResource();
        void ReSetContent();
        void VisitIndexOption(IndexOption indexOption);
        void VisitFootnoteOption(FootnoteOption footnoteOption);
        void VisitFootnoteOptionItem(FootnoteOptionItem footnoteOptionItem);
        void VisitBIDIInsert(CBIDIInserts bidiInsert);
        void VisitCrossRefFormatCustomBlock(CCrossRefFormatCustomBlock crossRefFormatCustomBlock);
        void VisitXmlAttribute(CXmlAttribute xmlAttribute);
        void VisitXmlComment(CXmlComment xmlComment);
        void VisitTrackingChange(CTrackingChange trackingChange);
        void VisitUnknownElement(CUnknownElement unknownElement);
        void VisitEmoji(Emoji emojiElement);
        void VisitFormField(CFormField formField);
    }

    #endregion
}
