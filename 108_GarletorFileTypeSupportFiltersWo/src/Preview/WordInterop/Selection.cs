/*
 * Wraps a Word selection object through late-bound reflection, reading its Active flag and its
 * Document, which it returns in a new Document wrapper. Its finalizer hands the held object to
 * Marshal.ReleaseComObject.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public class Selection
    {
        Type __Selection;
        object _selection;
        public Selection(object selection)
        {
            if (selection == null) { throw new ArgumentNullException(); }
            __Selection = WordPIA.GetType("Microsoft.Office.Interop.Word.Selection");
            _selection = selection;
        }

        ~Selection()
        {
            Marshal.ReleaseComObject(_selection);
        }

        public bool Active
        {
            get
            {
                // The returned value is unboxed directly to bool, so a non-bool result throws
                // InvalidCastException.
                object Citem = __Selection.InvokeMember("Active", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._selection, null, CultureInfo.InvariantCulture);
                return (bool)Citem;
            }
        }

        public Document Document
        {
            get
            {
                object Citem = __Selection.InvokeMember("Document", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._selection, null, CultureInfo.InvariantCulture);
                // Each read builds a new Document wrapper around the returned object.
                return new Document(Citem);
            }
        }
    }
}
