/*
 * Turns XML-style formatting tags, such as a 'cf' element with font, size or color attributes,
 * into formatting groups and applies them to inline start tags as they pass through. Each start
 * tag's CanHide value is pushed on a stack and popped onto the matching end tag, so both tags of a
 * pair get the same value. CanHide is true only when every attribute was recognised. Derived
 * parsers widen the accepted element names and attributes through the two virtual methods that
 * ParseFormattingTag calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.Adapter.TagProcessing
{
    /// <summary>
    /// Adds support for Framework 1 versions of formatting tags.
    /// </summary>
    /// <remarks>
    /// Tags are expected to be in an XML format in the form
    /// &lt;cf font="Arial" /&gt;
    /// </remarks>
    public class Framework1FormattingProcessor : AbstractFormattingProcessor
    {
        /// <summary>
        /// One entry per open inline start tag, which relies on start and end tags arriving
        /// balanced. An end tag that arrives with the stack empty keeps whatever CanHide it already
        /// had.
        /// </summary>
        private Stack<bool> _CanHideForOpenElements = new Stack<bool>();

        /// <summary>
        /// Get or set whether the formatting should be taken from formatting
        /// tags
        /// </summary>
        /// <remarks>
        /// Defaults to "On"
        /// </remarks>
        public String DisplayFormatting
        {
            // Reads back only as 'On' or 'Off', so a stored 'Default' is reported as 'On'.
            get { return (_DisplayFormatting ? "On" : "Off"); }
            // 'On' and 'Default' enable parsing; any other value, including 'on' or null, disables
            // it.
            set { _DisplayFormatting = (value == "On" || value == "Default"); }
        }
        private bool _DisplayFormatting = true;

        /// <summary>
        /// Override to  process formatting tags
        /// </summary>
        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            bool isFormatOnlyWellKnwonTags = false;
            IFormattingGroup newFormat = null;
            // With display formatting off, nothing is parsed and the tag's CanHide ends up false.
            if (_DisplayFormatting)
            {
                newFormat = ParseFormattingTag(tagInfo.TagContent,
                    out isFormatOnlyWellKnwonTags);
            }
            if (newFormat != null)
            {
                if (tagInfo.Formatting != null)
                {
                    // Attributes from the tag override matching values already in the tag's
                    // formatting instead of replacing the whole group.
                    tagInfo.Formatting.OverrideWith(newFormat);
                }
                else
                {
                    tagInfo.Formatting = newFormat;
                }
            }

            tagInfo.CanHide = isFormatOnlyWellKnwonTags;
            _CanHideForOpenElements.Push(tagInfo.CanHide);

            base.InlineStartTag(tagInfo);
        }

        /// <summary>
        /// Restore the <see cref="IAbstractInlineTagProperties.CanHide"/> setting
        /// set by the start tag
        /// </summary>
        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            if (_CanHideForOpenElements.Count > 0)
            {
                tagInfo.CanHide = _CanHideForOpenElements.Pop();
            }

            base.InlineEndTag(tagInfo);
        }

        /// <summary>
        /// Parse a formatting tag to create a <see cref="IFormattingGroup"/>
        /// </summary>
        /// <param name="startTag">
        /// content of a formatting tag
        /// </param>
        /// <param name="isOnlyWellKnownFormatting">
        /// Outputs true if the results only contained well documented formatting
        /// tags (i.e. not <see cref="UnknownFormatting"/>)
        /// </param>
        /// <returns>
        /// <see cref="IFormattingGroup"/> populated with formatting details or null
        /// if <paramref name="startTag"/> does not contain any recognised formatting
        /// </returns>
        public override IFormattingGroup ParseFormattingTag(string startTag, out bool isOnlyWellKnownFormatting)
        {
            // Returns null, with the flag false, for unreadable XML, a first node that is not a
            // formatting element, or an element without attributes. Otherwise each attribute is
            // converted in turn, and the flag stays true only if none comes back null or as
            // UnknownFormatting. For example, '<cf bold="on" size="x"/>' yields a group holding
            // only Bold, with the flag false, because 'x' fails to parse.
            isOnlyWellKnownFormatting = false;
            IFormattingGroup formattingGroup = null;
            // Use an XML reader to parse the file
            using (XmlTextReader reader = new XmlTextReader(new StringReader(startTag)))
            {
                // Namespace handling, DTD processing and external resolution are switched off, so
                // the tag text is read as a plain element.
                reader.Namespaces = false;
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                try
                {
                    // Only the first node is read, so a start tag without its end tag still reads
                    // as an element.
                    if (!reader.Read())
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                if (reader.NodeType != XmlNodeType.Element ||
                    !IsFormattingElement(reader.Name))
                {
                    return null;
                }
                if (!reader.HasAttributes)
                {
                    return null;
                }
                isOnlyWellKnownFormatting = true;
                while (reader.MoveToNextAttribute())
                {
                    IFormattingItem formattingItem =
                        ParseFormatAttribute(reader.Name, reader.Value);
                    if (formattingItem != null)
                    {
                        if (formattingItem is UnknownFormatting)
                        {
                            isOnlyWellKnownFormatting = false;
                        }
                        if (formattingGroup == null)
                        {
                            // The group is created on the first converted attribute, so a tag
                            // whose attributes all fail returns null.
                            formattingGroup = new FormattingGroup();
                        }
                        formattingGroup.Add(formattingItem);
                    }
                    else
                    {
                        isOnlyWellKnownFormatting = false;
                    }
                }
            }
            return formattingGroup;
        }

        /// <summary>
        /// Determine whether an element is one this parser is interested in
        /// </summary>
        /// <remarks>
        /// Override in any derived classes that support additional formatting
        /// elements, <see cref="ContextFormattingParser.IsFormattingElement"/>
        /// </remarks>
        public virtual bool IsFormattingElement(string elementName)
        {
            // Exact, case-sensitive match on the element name.
            return (elementName == "cf");
        }

        /// <summary>
        /// Convert an attribute to a formatting tag
        /// </summary>
        /// <remarks>
        /// Override in any derived classes that support additional formatting
        /// attributes, <see cref="ContextFormattingParser.ParseFormatAttribute"/>
        /// </remarks>
        public virtual IFormattingItem ParseFormatAttribute(string name, string value)
        {
            // Maps a known attribute name, matched case-sensitively, to a formatting item and any
            // other name to UnknownFormatting. A value that fails to parse makes the method return
            // null instead of throwing.
            IFormattingItem formattingItem;
            try
            {
                switch (name)
                {
                    case "color":
                    case "fontcolor":
                        {
                            // 'color' and 'fontcolor' take hex RRGGBB with an optional '0x'
                            // prefix: '0xFF8000' gives red 255, green 128, blue 0. Bits above the
                            // low 24 are masked away.
                            string colorvalue = (value.StartsWith("0x") ? value.Substring(2) : value);
                            int colValue = int.Parse(colorvalue, NumberStyles.HexNumber,
                                CultureInfo.InvariantCulture);
                            formattingItem = new TextColor(Color.FromArgb((colValue & 0xff0000) >> 16,
                                (colValue & 0x00ff00) >> 8, (colValue & 0x0000ff)));
                        }
                        break;
                    case "colour":
                    case "fontcolour":
                        {
                            // 'colour' and 'fontcolour' read the same hex in BBGGRR order:
                            // 'FF8000' gives red 0, green 128, blue 255.
                            string colorvalue = (value.StartsWith("0x") ? value.Substring(2) : value);
                            int colValue = int.Parse(colorvalue, NumberStyles.HexNumber,
                                CultureInfo.InvariantCulture);
                            formattingItem = new TextColor(Color.FromArgb((colValue & 0x0000ff),
                                (colValue & 0x00ff00) >> 8, (colValue & 0xff0000) >> 16));
                        }
                        break;
                    case "font":
                        formattingItem = new FontName(value);
                        break;
                    case "size":
                        // Parsed with the invariant culture, so a dot is the decimal separator:
                        // '10.5' gives 10.5.
                        formattingItem = new FontSize(float.Parse(value,
                            CultureInfo.InvariantCulture));
                        break;
                    case "bold":
                        // Only the exact lowercase 'on' turns the style on; any other value,
                        // including 'On', gives an item that turns it off.
                        formattingItem = new Bold(value == "on");
                        break;
                    case "italic":
                        formattingItem = new Italic(value == "on");
                        break;
                    case "underline":
                        // Values other than exactly 'on' or 'off' are kept as UnknownFormatting,
                        // which marks the tag as not purely well known.
                        switch (value)
                        {
                            case "on":
                                formattingItem = new Underline();
                                break;
                            case "off":
                                formattingItem = new Underline(false);
                                break;
                            default:
                                formattingItem = new UnknownFormatting(name, value);
                                break;
                        }
                        break;
                    case "underlinestyle":
                        // 'single' and 'none' map to underline on and off; any other style becomes
                        // UnknownFormatting.
                        switch (value)
                        {
                            case "single":
                                formattingItem = new Underline();
                                break;
                            case "none":
                                formattingItem = new Underline(false);
                                break;
                            default:
                                formattingItem = new UnknownFormatting(name, value);
                                break;
                        }
                        break;
                    case "strikethrough":
                        formattingItem = new Strikethrough(value == "on");
                        break;
                    case "superscript":
                        // For both superscript and subscript, any value other than 'on' yields
                        // SuperSub.None.
                        formattingItem = new TextPosition(value == "on" ?
                            TextPosition.SuperSub.SuperScript : TextPosition.SuperSub.None);
                        break;
                    case "subscript":
                        formattingItem = new TextPosition(value == "on" ?
                            TextPosition.SuperSub.SubScript : TextPosition.SuperSub.None);
                        break;
                    default:
                        formattingItem = new UnknownFormatting(name, value);
                        break;
                }
            }
            catch (Exception)
            {
                // A parse failure, such as a non-hex color or a non-numeric size, yields null,
                // which ParseFormattingTag treats as an unrecognised attribute.
                return null;
            }

            return formattingItem;

        }
    }
}
