/*
 * Wraps a late-bound Word header or footer object and exposes its text range, read by name through
 * reflection and wrapped in Range. HeaderFootersEnumerator builds these wrappers from the raw
 * items it walks, and the finalizer releases the COM reference on collection.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;


namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public class HeaderFooter
    {
        #region Variables and properties
        private Type __HeaderFooter;

        private object _headerFooter;
        #endregion

        #region Constructor
        public HeaderFooter(object headerFooter)
        {
            if (headerFooter == null)
            {
                throw new ArgumentNullException();
            }
            __HeaderFooter = WordPIA.GetType("Microsoft.Office.Interop.Word.HeaderFooter");
            _headerFooter = headerFooter;
        }
        #endregion
        #region Destructor
        ~HeaderFooter()
        {
            Marshal.ReleaseComObject(_headerFooter);
        }
        #endregion

        #region HeaderFooter Members
        public Range Range
        {
            get
            {
                // There is no catch here, so unlike the note wrappers a failed property read
                // throws to the caller instead of yielding null.
                object _range = __HeaderFooter.InvokeMember(
                    "Range",
                    BindingFlags.Instance |
                    BindingFlags.Public |
                    BindingFlags.GetProperty,
                    null,
                    _headerFooter,
                    null,
                    CultureInfo.InvariantCulture);
                return new Range(_range);
            }
        }
        #endregion
    }
}
