/*
 * Wraps a Word text frame object through reflection, reporting whether it holds text and returning
 * its text as a Range wrapper.
 */
using System;
using System.Reflection;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public class TextFrame
    {
        Type __TextFrame;
        object _textFrame;

        public TextFrame(object textFrame)
        {
            if (textFrame == null) { throw new ArgumentNullException(); }
            __TextFrame = WordPIA.GetType("Microsoft.Office.Interop.Word.TextFrame");
            _textFrame = textFrame;
        }

        /// <summary>
        /// Exposed as the raw int the property returns, not converted to bool, so callers compare
        /// it themselves.
        /// </summary>
        public int HasText
        {
            get
            {
                object Citem = __TextFrame.InvokeMember("HasText", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._textFrame, null, CultureInfo.InvariantCulture);
                return (int)Citem;
            }
        }

        public Range TextRange
        {
            get
            {
                object Citem = __TextFrame.InvokeMember("TextRange", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._textFrame, null, CultureInfo.InvariantCulture);
                // Each read creates a new Range wrapper around the returned object.
                return new Range(Citem);
            }
        }
    }
}
