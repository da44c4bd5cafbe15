/*
 * Provides a base class for visitors over the IDML data containers. A concrete visitor must supply
 * the eight abstract members: the factory, the content string, and handlers for the document,
 * stories, paragraph style ranges and resource boundaries. Every other member here is virtual, and
 * all but two of them throw NotImplementedException by default. A subclass therefore overrides
 * only the element kinds it expects, and a call for any other kind throws instead of being skipped
 * without notice. The two exceptions are the endnote-range in-story hooks, which do nothing unless
 * overridden.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    using Factories;
    using FileFormat.Datacontainers;
    using FileFormat.Common;

    /// <summary>
    /// Implements IVisitor, so each element class can dispatch to a matching method here without
    /// knowing which concrete visitor it was handed.
    /// </summary>
    public abstract class AbstractVisitor : IVisitor
    {
        /// <summary>
        /// Abstract and settable, so the object that builds a visitor can assign the factory after
        /// construction; each subclass decides how the value is stored.
        /// </summary>
        public abstract IFilterFactory Factory { get; set; }

        /// <summary>
        /// Read-only from outside; each subclass decides how this string is built from the calls it
        /// receives.
        /// </summary>
        public abstract string Content { get; }

        /// <summary>
        /// Abstract because a document is one of the element kinds every visitor must handle,
        /// unlike the throwing virtual defaults below.
        /// </summary>
        public abstract void VisitDocument(CDocument document);

        /// <summary>
        /// Abstract, like VisitStory, so that no concrete visitor can leave paragraph style ranges
        /// unhandled.
        /// </summary>
        public abstract void VisitParagraphStyleRange(CParaStyleRange paragraphStyleRange);

        public abstract void VisitStory(CStory story);

        /// <summary>
        /// Takes no argument, so a subclass that needs the story being closed must have kept it
        /// from its own VisitStory call.
        /// </summary>
        public abstract void VisitEndOfStory();

        /// <summary>
        /// Abstract together with EndOfResource, so every visitor has to give both the opening and
        /// the closing of a resource an explicit body.
        /// </summary>
        public abstract void StartOfResource(AResource resource);

        public abstract void EndOfResource(AResource resource);

        /// <summary>
        /// From here on, members are virtual and throw by default; a subclass that wants to accept
        /// an element kind must override the matching method, and a kind it does not override makes
        /// that call throw NotImplementedException.
        /// </summary>
        public virtual void VisitFileInfo(FileInfo fileInfo)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitFileInfoDesc(FileInfoDesc fileInfoDesc)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitSubFileInfoDesc(SubFileInfoDesc fileInfoDesc)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitFileInfoItem(FileInfoItem fileInfoItem)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitFileInfoListItem(FileInfoListItem fileInfoListItem)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitMasterSpread(CMasterSpread masterSpread)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitSpread(CSpread spread)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitCharacterStyleRange(CCharStyleRange characterStyleRange)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitCrossReference(CCrossReference crossReference)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitCrossRefFormat(CCrossRefFormat crossRefFormat)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitCrossRefFormatBlock(CCrossRefFormatBlock crossRefFormatBlock)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitSection(CSection section)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitSectionPrefix(SectionPrefix sectionPrefix)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitParagraphDestination(CParagraphDestination paragraphDestination)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitTable(CTable table)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitTableRef(CTableReference tableRef)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitTableCell(CTableCell tableCell)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitNote(CNote note)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitNoteRef(CNoteReference noteRef)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Unlike its neighbours, this method takes the general IVisitable interface rather than a
        /// concrete container type, so an override must test or cast the argument before it can
        /// read anything from it.
        /// </summary>
        public virtual void VisitObjectRef(IVisitable note)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitRawContent(CRawContent rawContent)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The parameter is the abstract AItemReference, so one override receives every item
        /// reference type derived from it.
        /// </summary>
        public virtual void VisitPageItemReference(AItemReference pageItemRef)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitPowerMathEquation(CPowerMathEquation powerMathEquation)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Typed as the abstract APageItemContainer, so one override covers every page item
        /// container derived from it.
        /// </summary>
        public virtual void VisitPageItem(APageItemContainer pageItem)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitFootnote(CFootnote footnote)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitFootnoteRef(CFootnoteReference footnoteRef)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitEndnoteRange(CEndnoteRange endnoteRange)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Empty by default, unlike the members around it, so a visitor that does not care where an
        /// endnote range opens or closes inside a story can ignore the call without overriding it.
        /// </summary>
        public virtual void VisitEndnoteRangeStartInStory(CEndnoteRange endnoteRange)
        {
        }

        /// <summary>
        /// Empty for the same reason as the start hook above; overriding only one of the pair
        /// leaves the other call a no-op.
        /// </summary>
        public virtual void VisitEndnoteRangeEndInStory(CEndnoteRange endnoteRange)
        {
        }

        public virtual void VisitEndnoteReference(CEndnoteReference endnoteReference)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitBreak(CBreak objBreak)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitTextVariable(CTextVariable textVariable)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The Before and After variants have their own container types, so each needs a separate
        /// override for a visitor to accept it.
        /// </summary>
        public virtual void VisitTextVariableBefore(CTextVariableBefore textVariableBefore)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitTextVariableAfter(CTextVariableAfter textVariableAfter)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitTextVariableRef(CTextVariableReference textVariableRef)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitBulletNumbering(CBulletAndNumber bulletNumbering)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitBullet(CBullet bullet)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitNumberBullet(CNumberBullet numberBullet)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitIndex(CIndex index)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitToc(CTOC toc)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitSpecialTag(CSpecialTag specialTag)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitHyperlink(CHyperlinkTextSource hyperlink)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitHyperlinkTextDestination(CHyperlinkTextDestination hyperlinkTextDestination)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Start and end of a special tag are separate calls taking the same CSpecialTag, and
        /// VisitSpecialTag is a third; each throws until it is overridden.
        /// </summary>
        public virtual void VisitStartOfSpecialTag(CSpecialTag specialTag)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitEndOfSpecialTag(CSpecialTag specialTag)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitInserts(CInserts inserts)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitIndexReference(CIndexReference indexReference)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitHdnCondTextRef(CHdnCondTextReference hdnCondTextReference)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitHiddenConditionalText(HiddenConditionalText hiddenConditionalText)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitParagraphStyle(CParaStyle paragraphStyle)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitButton(CButton button)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitTextFrame(CTextFrame textFrame)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitEndnoteTextFrame(CEndnoteTextFrame endnoteTextFrame)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitButtonUrlReference(CButtonUrlReference buttonUrlReference)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// These two take no argument, yet they also throw by default, so any code path that calls
        /// them needs a subclass that overrides them.
        /// </summary>
        public virtual void PreSetResource()
        {
            throw new System.NotImplementedException();
        }

        public virtual void ReSetContent()
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitIndexOption(IndexOption indexOption)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitFootnoteOption(FootnoteOption footnoteOption)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitFootnoteOptionItem(FootnoteOptionItem footnoteOptionItem)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitBIDIInsert(CBIDIInserts bidiInsert)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitCrossRefFormatCustomBlock(CCrossRefFormatCustomBlock crossRefFormatCustomBlock)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitXmlAttribute(CXmlAttribute xmlAttribute)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitXmlComment(CXmlComment xmlComment)
        {
            throw new System.NotImplementedException();
        }

        public virtual void VisitTrackingChange(CTrackingChange trackingChange)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Also throws by default, so a visitor that does not override it cannot accept elements of
        /// this type.
        /// </summary>
        public virtual void VisitUnknownElement(CUnknownElement unknownElement)
        {
            throw new System.NotImplementedException();
        }
        
        /// <summary>
        /// Default throws; a visitor that walks emoji elements must override it.
        /// </summary>
        public virtual void VisitEmoji(Emoji emojiElement)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Overridden only by visitors that handle CFormField elements; in any other visitor the
        /// call throws.
        /// </summary>
        public virtual void VisitFormField(CFormField formField)
        {
            throw new System.NotImplementedException();
        }
    }
}
