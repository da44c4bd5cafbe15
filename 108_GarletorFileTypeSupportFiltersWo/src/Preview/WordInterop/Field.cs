/*
 * Wraps a late-bound Word field object and exposes its type code as an integer, read by name
 * through reflection on the interop type looked up at construction. The finalizer releases the COM
 * reference once the wrapper is collected.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;


namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public class Field
    {
        #region Variables and properties
        private Type __Field;

        private object _Field;
        #endregion

        #region Constructor
        public Field(object Field)
        {
            if (Field == null)
            {
                throw new ArgumentNullException();
            }
            __Field = WordPIA.GetType("Microsoft.Office.Interop.Word.Field");
            _Field = Field;
        }
        #endregion
        #region Destructor
        ~Field()
        {
            Marshal.ReleaseComObject(_Field);
        }
        #endregion

        public int Type
        {
            get
            {                
                object _Type = __Field.InvokeMember(
                    "Type",
                    BindingFlags.Instance |
                    BindingFlags.Public |
                    BindingFlags.GetProperty,
                    null,
                    _Field,
                    null,
                    CultureInfo.InvariantCulture);
                // The boxed result is unboxed straight to int, and with no try block a failed call
                // or cast reaches the caller as an exception, unlike the null fallback in the note
                // wrappers.
                return (int)_Type;
            }           
        }
                
    }
}
