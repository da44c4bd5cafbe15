/*
 * Wraps a late-bound Word endnote object, calling its members by name through reflection on an
 * interop type looked up at construction. Reading Range returns the note's text range as another
 * wrapper, and the finalizer releases the COM reference once the wrapper is collected.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public class Endnote
    {
        #region Variables and properties
        /// <summary>
        /// Interop type resolved by name, used as the target of each reflective member call.
        /// </summary>
        private Type __Endnote;

        private object _endnote;
        #endregion

        #region Constructor
        public Endnote(object endnote)
        {
            if (endnote == null)
            {
                throw new ArgumentNullException();
            }
            __Endnote = WordPIA.GetType("Microsoft.Office.Interop.Word.Endnote");
            _endnote = endnote;
        }
        #endregion
        #region Destructor
        ~Endnote()
        {
            Marshal.ReleaseComObject(_endnote);
        }
        #endregion

        public Range Range
        {
            get
            {
                // Any exception from the reflective read or from building the Range wrapper is
                // swallowed and returned as null, so callers must check the result.
                try
                {
                    object _range = __Endnote.InvokeMember(
                        "Range",
                        BindingFlags.Instance |
                        BindingFlags.Public |
                        BindingFlags.GetProperty,
                        null,
                        _endnote,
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
