/*
 * Builds the DrawingML paragraph-properties markup (an a:pPr element) from formatting values set
 * during parsing, plus a separate a:endParaRPr element for the end of the paragraph. GetXmlString
 * collects numeric and alignment attributes in one builder and child elements such as spacing and
 * bullets in another. It then joins them into a self-closing element, an open/close element, or
 * nothing when neither builder has content. The writer's and parser's bidi flags can mirror the
 * alignment and force right-to-left. SetContext creates the end-paragraph property once, and
 * GetEndParagraphXmlString serialises it.
 */
using System;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileParser;
using FactoryResource=Garletor.FileTypeSupport.Filters.Excel.Factory.Resource;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting
{
    /// <summary>
    /// This class represents the paragraph properties of the excel file.
    /// </summary>
    public class ParagraphFormatting : BaseFormatting
    {
        public ParagraphFormatting()
        {
        }
        /// <summary>
        /// The type chosen here decides GetXmlString's branch: "defpPr" gives empty output,
        /// "a:defRPr" a fixed wrapper, and anything else the full build.
        /// </summary>
        public ParagraphFormatting(string paragraphTypeValue)
        {
            ParagraphType = paragraphTypeValue;
        }

        /// <summary>
        /// The context name is ignored: the first call creates the end-paragraph property and makes
        /// it the context object, and every later call passes the caller's value through.
        /// </summary>
        public override void SetContext(string contextName, FactoryResource value)
        {
            if (EndParagraphProperty == null)
            {
                EndParagraphProperty = new EndParagraphProperty();
                value = EndParagraphProperty;
            }
            _contextObj = value;
        }

        /// <summary>
        /// Returns an empty string when no end-paragraph property exists. Example: size "1100" and
        /// no language gives &lt;a:endParaRPr lang="en-US" sz="1100"/&gt;; with language "fr-FR",
        /// the lang attribute comes after sz instead.
        /// </summary>
        public string GetEndParagraphXmlString()
        {
            StringBuilder sb = new StringBuilder();
            if (EndParagraphProperty != null)
            {
                sb.Append("<").Append("a:endParaRPr");
                // A missing language defaults to en-US and is written before sz; a present one is
                // written after sz below, so lang appears exactly once either way.
                if (EndParagraphProperty.EndParagraphLang == null)
                {
                    sb.Append(" ").Append("lang").Append("=").Append("\"").Append("en-US").Append("\"");
                }

                if (EndParagraphProperty.EndParagraphSize != null)
                {
                    sb.Append(" ").Append("sz").Append("=").Append("\"").Append(EndParagraphProperty.EndParagraphSize).Append("\"");
                }

                if (EndParagraphProperty.EndParagraphLang != null)
                {
                    sb.Append(" ").Append("lang").Append("=").Append("\"").Append(EndParagraphProperty.EndParagraphLang).Append("\"");
                }

                sb.Append("/>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the StringBuilder itself, typed as object, not a string.
        /// </summary>
        public override object GetXmlString(string objType)
        {
            StringBuilder sbParagraphXml = new StringBuilder();
            StringBuilder sbParagraphFinal = new StringBuilder();
            StringBuilder sbTextSpacingXml = new StringBuilder();
            // ParagraphType must not be null, since Equals is called on it. Any type other than
            // these two, including the default "a:pPr", takes the full build; "defpPr" matches no
            // branch and yields an empty builder.
            if (!(ParagraphType.Equals("defpPr") || ParagraphType.Equals("a:defRPr")))
            {
                // Retrieve MarginLeft
                if (LeftMargin > 0)
                {
                    // Zero or negative margins, level and tab size are omitted, while indent is
                    // written for any non-zero value, so negative indents are kept.
                    sbParagraphXml = sbParagraphXml.Append("marL =\"" + LeftMargin + "\"");
                }
                // Retrieve MarginRight
                if (RightMargin > 0)
                {
                    sbParagraphXml = sbParagraphXml.Append(" marR =\"" + RightMargin + "\"");
                }

                // Retrieve Level
                if (Level > 0)
                {
                    sbParagraphXml = sbParagraphXml.Append(" lvl =\"" + Level + "\"");
                }

                // Retrieve Indent Left
                if (Indent != 0)
                {
                    sbParagraphXml = sbParagraphXml.Append(" indent =\"" + Indent + "\"");
                }

                // Retrieve Text Alignment
                if (Alignment != null && Alignment != "")
                {
                    // When the writer is bidi and the parsed source was not, "r" and "l" swap, and
                    // other values such as "ctr" pass through. Example: Alignment "r" with
                    // WriterImpl.BiDi true and ParserImpl.biDi false gives algn ="l".
                    if (WriterImpl.BiDi && !ParserImpl.biDi)
                    {
                        if (Alignment.Equals("r"))
                        {
                            sbParagraphXml = sbParagraphXml.Append(" algn =\"l\"");
                        }
                        else if (Alignment.Equals("l"))
                        {
                            sbParagraphXml = sbParagraphXml.Append(" algn =\"r\"");
                        }
                        else
                        {
                            sbParagraphXml = sbParagraphXml.Append(" algn =\"" + Alignment + "\"");
                        }
                    }
                    else
                    {
                        sbParagraphXml = sbParagraphXml.Append(" algn =\"" + Alignment + "\"");
                    }
                }

                // Retrieve Default Tab Size
                if (TabSize > 0)
                {
                    sbParagraphXml = sbParagraphXml.Append(" defTabSz =\"" + TabSize + "\"");
                }

                // Retrieve RightToLeft
                if (Rtl != null && Rtl != "")
                {
                    // With a bidi writer, any non-empty Rtl value is written as "1"; otherwise the
                    // stored value is copied as is.
                    if (WriterImpl.BiDi)
                    {
                        sbParagraphXml = sbParagraphXml.Append(" rtl =\"1\"");
                    }
                    else
                    {
                        sbParagraphXml = sbParagraphXml.Append(" rtl =\"" + Rtl + "\"");
                    }
                }

                // Retrieve Line Spacing
                if (LineSpacing != null && LineSpacing != "")
                {
                    // Child elements are appended in the order lnSpc, spcBef, spcAft, buClr,
                    // buSzPct, buFont, buChar, buAutoNum, buBlip, which follows the sequence the
                    // DrawingML schema gives for a:pPr children; reordering these blocks would
                    // change the element order.
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:lnSpc>");
                    // LineSpacingType must be non-null whenever LineSpacing is set, since Equals
                    // is called on it; any type other than "percent" is written as points.
                    if (LineSpacingType.Equals("percent"))
                    {
                        sbTextSpacingXml = sbTextSpacingXml.Append("<a:spcPct val=\"" + LineSpacing + "\"/>");
                    }
                    else
                    {
                        sbTextSpacingXml = sbTextSpacingXml.Append("<a:spcPts val=\"" + LineSpacing + "\"/>");
                    }

                    sbTextSpacingXml = sbTextSpacingXml.Append("</a:lnSpc>");
                }

                // Retrieve Space Before
                if (SpaceBefore > 0)
                {
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:spcBef>");
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:spcPts val=\"" + SpaceBefore + "\"/>");
                    sbTextSpacingXml = sbTextSpacingXml.Append("</a:spcBef>");
                }

                // Retrieve Space After
                if (SpaceAfter > 0)
                {
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:spcAft>");
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:spcPts val=\"" + SpaceAfter + "\"/>");
                    sbTextSpacingXml = sbTextSpacingXml.Append("</a:spcAft>");
                }

                // Retrieve Bullet Color
                if (BulletColor != null)
                {
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:buClr>");
                    // The four theme names become scheme colours; anything else is written
                    // verbatim as an RGB value, e.g. "FF0000" gives <a:srgbClr val="FF0000"/>.
                    if (BulletColor == "tx2")
                    {
                        sbTextSpacingXml = sbTextSpacingXml.Append("<a:schemeClr val=\"tx2\"/>");
                    }
                    else if (BulletColor == "bg2")
                    {
                        sbTextSpacingXml = sbTextSpacingXml.Append("<a:schemeClr val=\"bg2\"/>");
                    }
                    else if (BulletColor == "bg1")
                    {
                        sbTextSpacingXml = sbTextSpacingXml.Append("<a:schemeClr val=\"bg1\"/>");
                    }
                    else if (BulletColor == "tx1")
                    {
                        sbTextSpacingXml = sbTextSpacingXml.Append("<a:schemeClr val=\"tx1\"/>");
                    }
                    else
                    {
                        sbTextSpacingXml = sbTextSpacingXml.Append("<a:srgbClr val=\"" + BulletColor + "\"/>");
                    }
                    sbTextSpacingXml = sbTextSpacingXml.Append("</a:buClr>");
                }

                // Retrieve Bullet Size
                if (BulletSize > 0)
                {
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:buSzPct val=\"" + BulletSize + "\"/>");
                }

                // Retrieve BulletTypeFace
                if (BulletTypeFace != null)
                {
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:buFont typeface=\"" + BulletTypeFace + "\"/>");
                }

                // Retrieve BulletChar
                if (BulletChar != null)
                {
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:buChar char=\"" + BulletChar + "\"/>");
                }

                // write buAutoNum
                if (BulletFace == "NumberType" && BulletType != null)
                {
                    // BulletType holds the numbering scheme here and a relationship id in the
                    // picture case below, and BulletFace decides which; startAt is added only when
                    // a start value is set.
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:buAutoNum type=\"" + BulletType + "\"");
                    if (BulletStartValue != null)
                    {
                        sbTextSpacingXml = sbTextSpacingXml.Append(" startAt=\"" + BulletStartValue + "\"");
                    }
                    sbTextSpacingXml = sbTextSpacingXml.Append("/>");
                }

                // write buBlip
                if (BulletFace == "PictureType" && BulletType != null)
                {
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:buBlip>");
                    // For picture bullets, BulletType is written as the r:embed relationship id,
                    // and the r namespace is declared inline on the blip element.
                    sbTextSpacingXml = sbTextSpacingXml.Append("<a:blip xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:embed=\"" + BulletType + "\"/>");
                    sbTextSpacingXml = sbTextSpacingXml.Append("</a:buBlip>");
                }
                // There are four outcomes: attributes only give a self-closing a:pPr, attributes
                // and children give an open/close element, children only give an element with no
                // attributes, and neither gives an empty builder. Example: LeftMargin 342900 alone
                // gives <a:pPr marL ="342900" />.
                if (sbParagraphXml.Length != 0)
                {
                    if (string.IsNullOrEmpty(sbTextSpacingXml.ToString()))
                    {
                        sbParagraphFinal = sbParagraphFinal.Append("<a:pPr " + sbParagraphXml + " />");
                    }
                    else
                    {
                        sbParagraphFinal = sbParagraphFinal.Append("<a:pPr " + sbParagraphXml + " >");
                        sbParagraphFinal = sbParagraphFinal.Append(sbTextSpacingXml);
                        sbParagraphFinal = sbParagraphFinal.Append("</a:pPr>");
                    }
                }
                else if (!string.IsNullOrEmpty(sbTextSpacingXml.ToString()))
                {
                    sbParagraphFinal = sbParagraphFinal.Append("<a:pPr " + " >");
                    sbParagraphFinal = sbParagraphFinal.Append(sbTextSpacingXml);
                    sbParagraphFinal = sbParagraphFinal.Append("</a:pPr>");
                }
            }
            else if (ParagraphType.Equals("a:defRPr"))
            {
                // This type ignores every stored property and always writes the same fixed
                // element.
                sbParagraphFinal = sbParagraphFinal.Append("<a:pPr " + " >");
                sbParagraphFinal = sbParagraphFinal.Append("<a:defRPr />");
                sbParagraphFinal = sbParagraphFinal.Append("</a:pPr>");
            }
            return sbParagraphFinal;
        }
        #region Properties

        public bool HasProperty
        {
            get { return _hasProperty; }
            set { _hasProperty = value; }
        }

        public string ParagraphType
        {
            get { return _paragraphType; }
            set { _paragraphType = value; }
        }

        /// <summary>
        /// Kept as text and copied into the val attribute unchanged, so its value must already suit
        /// the unit chosen by LineSpacingType.
        /// </summary>
        public string LineSpacing
        {
            get { return _lineSpacing; }
            set { _lineSpacing = value; }
        }

        public string LineSpacingType
        {
            get { return _lineSpacingType; }
            set { _lineSpacingType = value; }
        }

        public Double SpaceBefore
        {
            get { return _spaceBefore; }
            set { _spaceBefore = value; }
        }

        public Double SpaceAfter
        {
            get { return _spaceAfter; }
            set { _spaceAfter = value; }
        }

        public Double LeftMargin
        {
            get { return _leftMargin; }
            set { _leftMargin = value; }
        }

        public Double RightMargin
        {
            get { return _rightMargin; }
            set { _rightMargin = value; }
        }
        public Double Level
        {
            get { return _level; }
            set { _level = value; }
        }


        public Double Indent
        {
            get { return _indent; }
            set { _indent = value; }
        }


        public string Alignment
        {
            get { return _alignment; }
            set { _alignment = value; }
        }
        public string HAlign
        {
            get { return _hAlign; }
            set { _hAlign = value; }
        }


        public string VAlign
        {
            get { return _vAlign; }
            set { _vAlign = value; }
        }

        public string BulletColor
        {
            get { return _bulletColor; }
            set { _bulletColor = value; }
        }


        public Double BulletSize
        {
            get { return _bulletSize; }
            set { _bulletSize = value; }
        }

        public string BulletTypeFace
        {
            get { return _bulletTypeFace; }
            set { _bulletTypeFace = value; }
        }

        public string BulletChar
        {
            get { return _bulletChar; }
            set { _bulletChar = value; }
        }

        public string BulletType
        {
            get { return _bulletType; }
            set { _bulletType = value; }
        }
        public string BulletStartValue
        {
            get { return _bulletStartValue; }
            set { _bulletStartValue = value; }
        }

        public string NumberBulletType
        {
            get { return _numberBulletType; }
            set { _numberBulletType = value; }
        }
        public float TabSize
        {
            get { return _tabSize; }
            set { _tabSize = value; }
        }

        public string Rtl
        {
            get { return _rtl; }
            set { _rtl = value; }
        }

        /// <summary>
        /// Only "NumberType" and "PictureType" have meaning in GetXmlString, and each one also
        /// needs BulletType to be set.
        /// </summary>
        public string BulletFace
        {
            get { return _bulletFace; }
            set { _bulletFace = value; }
        }
        /// <summary>
        /// Set lazily by SetContext; GetEndParagraphXmlString produces nothing while it is null.
        /// </summary>
        internal EndParagraphProperty EndParagraphProperty
        {
            get { return _endParagraphProperty; }
            set { _endParagraphProperty = value; }
        }
        #endregion

        #region Private Variables

        /// <summary>
        /// Defaults to "a:pPr", so an instance made with the parameterless constructor takes
        /// GetXmlString's full build.
        /// </summary>
        private String _paragraphType = "a:pPr";
        private string _lineSpacing;
        private string _lineSpacingType;
        private Double _spaceBefore;
        private Double _spaceAfter;
        private Double _leftMargin;
        private Double _rightMargin;
        private Double _level;
        private Double _indent;
        private string _alignment;
        private string _hAlign;
        private string _vAlign;
        private string _bulletColor;
        private Double _bulletSize;
        private string _bulletTypeFace;
        private string _bulletChar;
        private string _bulletType;
        private string _bulletStartValue;
        private string _numberBulletType;
        private string _rtl;
        /// <summary>
        /// A float, unlike the other measures, which are doubles; written only when positive.
        /// </summary>
        private float _tabSize;
        private EndParagraphProperty _endParagraphProperty;
        private string _bulletFace;
        private bool _hasProperty = false;

        #endregion
    }
}
