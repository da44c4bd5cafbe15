/*
 * Wraps a late-bound PowerPoint Selection COM object and reads its Application property by
 * reflection, wrapping the result in an Application object.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview.PowerPointInterop
{
    public class Selection
    {
        private Type __Selection;
        private object _selection;

        public Selection(object selection)
        {
            if (selection == null) throw (new ArgumentNullException());
            __Selection = PowerPointPIA.GetType("Microsoft.Office.Interop.PowerPoint.Selection");
            _selection = selection;
        }

        /// <summary>
        /// When this wrapper is garbage-collected, the finalizer decrements the runtime callable
        /// wrapper's reference count for _selection.
        /// </summary>
        ~Selection()
        {
            Marshal.ReleaseComObject(_selection);
        }

        public Application Application
        {
            get
            {
                object o = __Selection.InvokeMember("Application",
                    BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public,
                    null, _selection, null);
                // Each read of the property creates a new Application wrapper.
                return new Application(o);
            }
        }
    }
}
