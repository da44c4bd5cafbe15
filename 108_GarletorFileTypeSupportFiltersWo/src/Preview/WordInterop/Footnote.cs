/*
 * Wraps a late-bound Word footnote object, calling its members by name through reflection on an
 * interop type resolved at construction. Its one property hands back the note's range wrapped in
 * Range, and the finalizer releases the underlying COM reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;


namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public class Footnote
    {
        #region Variables and properties
        private Type __Footnote;

        private object _footnote;
        #endregion

        #region Constructor
        /// <summary>
        /// A null object is rejected here, so every instance that finishes construction holds a
        /// reference the property and finalizer can use.
        /// </summary>
        public Footnote(object footnote)
        {
            if (footnote == null)
            {
                throw new ArgumentNullException();
            }
            __Footnote = WordPIA.GetType("Microsoft.Office.Interop.Word.Footnote");
            _footnote = footnote;
        }
        #endregion
        #region Destructor
        ~Footnote()
        {
            Marshal.ReleaseComObject(_footnote);
        }
        #endregion

        public Range Range
        {
            get
            {
                // Failures while reading or wrapping the range are caught and reported as a null
                // Range rather than thrown.
                try
                {
                    object _range = __Footnote.InvokeMember(
                        "Range",
                        BindingFlags.Instance |
                        BindingFlags.Public |
                        BindingFlags.GetProperty,
                        null,
                        _footnote,
                        null,
                        CultureInfo.InvariantCulture);
                    return new Range(_range);
                }
                catch (Exception)
                {
                    return null;
                }
               
            }
        }
    }
}
