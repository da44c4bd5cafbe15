/*
 * Defines the character-level wrapper family of a content stream. ContentWrapper holds a plain
 * string. HyperlinkPropertyWrapper uses ContentWrapper values for its target, screen tip and
 * display text; it emits hyperlink start and end tags and splits its target into address and
 * email-subject child items. ParagraphPropertyWrapper copies the attributes of an XPath node into
 * a FigureStyleFormattingWrapper. ParagraphWrapper groups a paragraph's character wrappers in an
 * array.
 */
using System;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.FormattingWrapper;
using Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Xml.XPath;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper
{
    /// <summary>
    /// Common base for all character-level wrappers; it adds no members, so its subclasses take
    /// their behaviour from BaseContentStreamWrapper and their own overrides.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance"), SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "XPath base wrapper class")]
    public abstract class CharWrapper : BaseContentStreamWrapper
    {
        #region Public constructor

        /// <summary>
        /// Protected, so only subclasses can create instances.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Virtual calls are in base class")]
        protected CharWrapper() { }

        #endregion
    }

    /// <summary>
    /// Plain holder for a string. HyperlinkPropertyWrapper uses it for its target, screen tip and
    /// display text.
    /// </summary>
    public class ContentWrapper : CharWrapper
    {
        #region Private Fields
        private string _content;
        #endregion

        #region Public Properties

        public string Content
        {
            get
            {
                return _content;
            }

            set
            {
                _content = value;
            }
        }

        #endregion

        #region Public constructor

        public ContentWrapper()
        {
        }
        /// <summary>
        /// Stores the string exactly as passed; null is accepted and later reads return null.
        /// </summary>
        public ContentWrapper(string contentstr)
        {
            _content = contentstr;
        }
        #endregion
    }

    /// <summary>
    /// Hyperlink for text
    /// </summary>
    public class HyperlinkPropertyWrapper : CharWrapper
    {
        #region Private Fields
        private string _rId;
        private ContentWrapper _screenTip;
        private StringContentWrapper _screenContentTip;
        /// <summary>
        /// Compared against the literal "External" in GetStartTagContent and
        /// ReturnChildWrapperList; any other non-null value is treated as an internal link.
        /// </summary>
        private string _type;
        private ContentWrapper _target;
        private ContentWrapper _displayText;
        private string _cellSpan;
        #endregion

        #region public Constructors

        public HyperlinkPropertyWrapper()
        {
        }
        #endregion

        #region Public Properties
        public string RId
        {
            get
            {
                return _rId;
            }
            set
            {
                _rId = value;
            }
        }

        public ContentWrapper ScreenTip
        {
            get
            {
                return _screenTip;
            }
            set
            {
                _screenTip = value;
            }
        }

        public StringContentWrapper ScreenContentTip
        {
            get
            {
                return _screenContentTip;
            }
            set
            {
                _screenContentTip = value;
            }
        }

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public ContentWrapper Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }

        public ContentWrapper DisplayText
        {
            get
            {
                return _displayText;
            }
            set
            {
                _displayText = value;
            }
        }

        public string CellSpan
        {
            get
            {
                return _cellSpan;
            }
            set { _cellSpan = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Double dispatch to the visitor's hyperlink handler; a null visitor is ignored.
        /// </summary>
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitHyperlinkProperty(this);
            }
        }

        public override string GetStartTagContent()
        {
            string startTagContent = "<hyperlink";
            // Type and Target must both be set before this call, because Type.Equals and
            // Target.Content are read without null checks. For an internal link whose target is
            // "Sheet2!A1", the result is <hyperlink subaddress="Sheet2!A1">. An external link
            // yields just <hyperlink>, and its address goes out as a child item instead.
            if (!Type.Equals("External"))
            {
                // The target is passed through an entity conversion so that it can sit inside the
                // double-quoted attribute.
                string convertedInternalLinkTarget = Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote(Target.Content);
                startTagContent = startTagContent + " subaddress=\""
                + convertedInternalLinkTarget + "\"";
            }

            startTagContent += ">";
            return startTagContent;
        }

        public override string GetStartTagDisplayText()
        {
            return "hyperlink";
        }

        public override string GetEndTagContent()
        {
            return "</hyperlink>";
        }

        public override string GetEndTagDisplayText()
        {
            return "hyperlink";
        }

        public override ArrayList ReturnChildWrapperList()
        {
            ArrayList childWrapperList = new ArrayList();

            string address = string.Empty;
            string mailSubject = string.Empty;

            // The target is split at "?subject=". For "target?subject=Hi", address becomes
            // "target" and mailSubject becomes "Hi"; the offset 9 is the length of "?subject=".
            // Without that marker, the whole target is the address and the subject stays empty.
            if (this._target != null && this._target.Content != null)
            {
                address = this._target.Content;
                if (address.Contains("?subject="))
                {
                    address = this._target.Content.Substring(0, this._target.Content.IndexOf("?subject=", StringComparison.OrdinalIgnoreCase));
                    mailSubject = this._target.Content.Substring(this._target.Content.IndexOf("?subject=", StringComparison.OrdinalIgnoreCase) + 9);
                }
                // Only external links get an address child, while a non-empty subject child is
                // added whatever the type. The result can therefore be empty, hold only a screen
                // tip, or hold up to three items in the order address, subject, screen tip.
                if (!String.IsNullOrEmpty(Type))
                {
                    if (Type.Equals("External"))
                    {
                        childWrapperList.Add(new StringContentWrapper(address, "address"));
                    }
                }
                if (!string.IsNullOrEmpty(mailSubject))
                {
                    childWrapperList.Add(new StringContentWrapper(mailSubject, "emailsubject"));
                }
            }

            // The screen tip is added even when there is no target.
            if (_screenContentTip != null)
            {
                childWrapperList.Add(_screenContentTip);
            }

            return childWrapperList;
        }

        /// <summary>
        /// These three overrides describe the hyperlink context: an information context named
        /// "garletor:hyperlink" that needs no structure context.
        /// </summary>
        public override string ContextType()
        {
            return "garletor:hyperlink";
        }

        public override ContextPurpose ContextPurposeType()
        {
            return ContextPurpose.Information;
        }

        public override bool IsStructureContextRequired()
        {
            return false;
        }

        #endregion
    }

    /// <summary>
    /// paragraph level of properties
    /// </summary>
    public class ParagraphPropertyWrapper : CharWrapper
    {
        /// <summary>
        /// Set only by the XPath constructor when the node has attributes. After the parameterless
        /// constructor, or for a node with no attributes, it stays null and SetParaProperty would
        /// fail on it.
        /// </summary>
        private FigureStyleFormattingWrapper _figureStyle;
        public FigureStyleFormattingWrapper FigureStyle
        {
            get { return _figureStyle; }
            set { _figureStyle = value; }
        }

        public ParagraphPropertyWrapper()
        {

        }

        /// <summary>
        /// Paragraph Properties constructor
        /// </summary>
        /// <param name="navObj">current xml node</param>
        public ParagraphPropertyWrapper(XPathNavigator navObj)
        {
            // A clone walks the attributes, so the caller's navigator keeps its position.
            // HasAttributes guarantees that MoveToFirstAttribute lands on an attribute, and that
            // first attribute is handled before the loop moves through the rest in document order.
            if (navObj != null && navObj.HasAttributes)
            {
                FigureStyle = new FigureStyleFormattingWrapper();
                XPathNavigator CurAttr = navObj.Clone();
                CurAttr.MoveToFirstAttribute();
                SetParaProperty(CurAttr.Name, CurAttr.Value);
                while (CurAttr.MoveToNextAttribute())
                {
                    SetParaProperty(CurAttr.Name, CurAttr.Value);
                }
            }
        }
        /// <summary>
        /// set paragraph properties
        /// </summary>
        /// <param name="attrName">attribute name</param>
        /// <param name="attrVal">attribute value</param>
        private void SetParaProperty(string attrName, string attrVal)
        {
            // Each attribute name is compared, case-sensitively, against a literal cleaned by
            // RemoveAttrStartChars; for example " leftmargin=\"" becomes "leftmargin". The checks
            // are split into several if/else chains, but the literals are distinct, so a given
            // name matches at most one branch.
            if (attrName.Equals(RemoveAttrStartChars(" leftmargin=\"")))
            {
                FigureStyle.LeftMargin = Utility.ToDouble(attrVal);
            }
            else if (attrName.Equals(RemoveAttrStartChars(" rightmargin=\"")))
            {
                FigureStyle.RightMargin = Utility.ToDouble(attrVal);
            }
            else if (attrName.Equals(RemoveAttrStartChars(" spaceafter=\"")))
            {
                FigureStyle.SpaceAfter = Utility.ToDouble(attrVal);
            }
            // Starts a new chain; reached for every attribute, not only those unmatched above.
            if (attrName.Equals(RemoveAttrStartChars(" spacebefore=\"")))
            {
                FigureStyle.SpaceBefore = Utility.ToDouble(attrVal);
            }
            else if (attrName.Equals(RemoveAttrStartChars(" spacewithin=\"")))
            {
                FigureStyle.LineSpacing = attrVal;
            }
            else if (attrName.Equals(RemoveAttrStartChars(" linespacetype=\"")))
            {
                FigureStyle.LineSpacingType = attrVal;
            }
            else if (attrName.Equals(RemoveAttrStartChars(" indentation=\"")))
            {
                FigureStyle.Indent = Utility.ToDouble(attrVal);
            }
            if (attrName.Equals(RemoveAttrStartChars(" indentlevel=\"")))
            {
                FigureStyle.Level = Utility.ToDouble(attrVal);
            }
            else if (attrName.Equals(RemoveAttrStartChars(" deftabsize=\"")))
            {
                FigureStyle.TabSize = Utility.ToFloat(attrVal);
            }
            else if (attrName.Equals(RemoveAttrStartChars(" rtl=\"")))
            {
                FigureStyle.Rtl = attrVal;
            }
            else if (attrName.Equals(RemoveAttrStartChars(" valign=\"")))
            {
                FigureStyle.VAlign = attrVal;
            }
            else if (attrName.Equals(RemoveAttrStartChars(" halign=\"")))
            {
                FigureStyle.HAlign = attrVal;
            }
            else if (attrName.Equals(RemoveAttrStartChars(" alignment=\"")))
            {
                FigureStyle.Alignment = attrVal;
            }
            if (attrName.Equals(RemoveAttrStartChars(" character=\"")))
            {
                FigureStyle.BulletChar = attrVal;
            }
            else if (attrName.Equals(RemoveAttrStartChars(" relativesize=\"")))
            {
                FigureStyle.BulletSize = Utility.ToDouble(attrVal);
            }
            else if (attrName.Equals(RemoveAttrStartChars(" startvalue=\"")))
            {
                FigureStyle.BulletStartValue = attrVal;
            }
            else if (attrName.Equals(RemoveAttrStartChars(" bullettype=\"")))
            {
                // Only these three bullet types are mapped to a BulletFace; any other value leaves
                // BulletFace as it was.
                if (attrVal == "ppBulletUnNumbered")
                {
                    FigureStyle.BulletFace = "NormalType";
                }
                if (attrVal == "ppBulletNumbered")
                {
                    FigureStyle.BulletFace = "NumberType";
                }
                if (attrVal == "ppBulletPictured")
                {
                    FigureStyle.BulletFace = "PictureType";
                }
            }
            else if (attrName.Equals(RemoveAttrStartChars(" bulletrid=\"")))
            {
                // Both bulletrid and type write BulletType, so the one that comes later in
                // attribute order decides the final value.
                FigureStyle.BulletType = attrVal;
            }
            else if (attrName.Equals(RemoveAttrStartChars("type=\"")))
            {
                FigureStyle.BulletType = attrVal;
            }
            // Bullet colour and font use unspaced literals, but the result after trimming is the
            // same as for the spaced ones.
            if (attrName.Equals(RemoveAttrStartChars("color=\"")))
            {
                FigureStyle.BulletColor = attrVal;
            }
            else if (attrName.Equals(RemoveAttrStartChars("font=\"")))
            {
                FigureStyle.BulletTypeFace = attrVal;
            }
            // Every end-paragraph attribute creates the EndParagraphFormattingWrapper on first
            // use, so it exists only when the node carries at least one such attribute.
            if (attrName.Equals(RemoveAttrStartChars(" altlang=\"")))
            {
                if (FigureStyle.EndParagraphFormatWrap == null)
                {
                    FigureStyle.EndParagraphFormatWrap = new EndParagraphFormattingWrapper();
                }
                FigureStyle.EndParagraphFormatWrap.EndParagraphALtLang = attrVal;
            }
            // Both endlang and lang write EndParagraphLang, so the later of the two in attribute
            // order wins.
            if (attrName.Equals(RemoveAttrStartChars(" endlang=\"")))
            {
                if (FigureStyle.EndParagraphFormatWrap == null)
                {
                    FigureStyle.EndParagraphFormatWrap = new EndParagraphFormattingWrapper();
                }
                FigureStyle.EndParagraphFormatWrap.EndParagraphLang = attrVal;
            }
            if (attrName.Equals(RemoveAttrStartChars(" endcsfont=\"")))
            {
                if (FigureStyle.EndParagraphFormatWrap == null)
                {
                    FigureStyle.EndParagraphFormatWrap = new EndParagraphFormattingWrapper();
                }
                FigureStyle.EndParagraphFormatWrap.EndParagraphComplexScriptTypeFace = attrVal;
            }
            if (attrName.Equals(RemoveAttrStartChars(" endeafont=\"")))
            {
                if (FigureStyle.EndParagraphFormatWrap == null)
                {
                    FigureStyle.EndParagraphFormatWrap = new EndParagraphFormattingWrapper();
                }
                FigureStyle.EndParagraphFormatWrap.EndParagraphEastAsianTypeFace = attrVal;
            }
            if (attrName.Equals(RemoveAttrStartChars(" lang=\"")))
            {
                if (FigureStyle.EndParagraphFormatWrap == null)
                {
                    FigureStyle.EndParagraphFormatWrap = new EndParagraphFormattingWrapper();
                }
                FigureStyle.EndParagraphFormatWrap.EndParagraphLang = attrVal;
            }
            if (attrName.Equals(RemoveAttrStartChars(" endsize=\"")))
            {
                if (FigureStyle.EndParagraphFormatWrap == null)
                {
                    FigureStyle.EndParagraphFormatWrap = new EndParagraphFormattingWrapper();
                }
                FigureStyle.EndParagraphFormatWrap.EndParagraphSize = attrVal;
            }

            // endfont sets the Latin end-paragraph font, keeping the lang, size and fonts
            // gathered so far.
            if (attrName.Equals(RemoveAttrStartChars(" endfont=\"")))
            {
                if (FigureStyle.EndParagraphFormatWrap == null)
                {
                    FigureStyle.EndParagraphFormatWrap = new EndParagraphFormattingWrapper();
                }
                FigureStyle.EndParagraphFormatWrap.EndParagraphLatinTypeFace = attrVal;
            }
            // Only the values a:br and a:defRPr are recorded; any other paratype value is ignored.
            if (attrName.Equals(RemoveAttrStartChars("paratype=\"")))
            {
                if (attrVal.Equals("a:br") || attrVal.Equals("a:defRPr"))
                {
                    FigureStyle.ParaType = attrVal;
                }
            }
            // Compared against the raw name without cleaning. Only the exact value "1" sets the
            // flag, and it is never cleared here.
            if (attrName.Equals("property") && attrVal.Equals("1"))
            {
                FigureStyle.BreakHasPropertyNode = true;
            }
        }

        /// <summary>
        /// remove the trailing "=\"" characters from the string
        /// </summary>
        /// <param name="attrName">string to remove the characters from</param>
        /// <returns>string without the trailing "=\"" characters</returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "By Design")]
        private static string RemoveAttrStartChars(string attrName)
        {
            // Strips a trailing =" and then trims, otherwise only trims. Example: " leftmargin=\""
            // has 13 characters and its last =" starts at 11, which equals 13 - 2, so Substring(0,
            // 11) gives " leftmargin" and Trim gives "leftmargin". A name without a trailing =",
            // such as "property", is returned trimmed.
            if (string.IsNullOrEmpty(attrName) || attrName.LastIndexOf("=\"", StringComparison.OrdinalIgnoreCase) != attrName.Length - "=\"".Length)
            {
                return attrName.Trim();
            }
            else
            {
                return attrName.Substring(0, attrName.Length - "=\"".Length).Trim();
            }
        }

        /// <summary>
        /// Always throws, so this wrapper must not be passed to a dual visitor.
        /// </summary>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgPresentationWrapper)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    /// <summary>
    /// A type of wrapper for PPTX that is used to encapsulate paragraph level translation unit marks
    /// </summary>
    public class ParagraphWrapper : BaseContentStreamWrapper
    {
        #region Public Fields

        /// <summary>
        /// Public field holding the character-level wrappers of one paragraph; it is null until a
        /// caller assigns an array.
        /// </summary>
        public CharWrapper[] CharWrappers;

        #endregion
    }
}
