/*
 * Wraps a Word section object reached only through reflection on the interop type, exposing its
 * Headers and Footers collections as enumerators that wrap each raw collection in
 * HeaderFootersEnumerator. SectionsEnumerator turns a non-generic enumerator of raw section
 * objects into typed Section wrappers, caching one wrapper per position and clearing it on
 * MoveNext and Reset. Section's finalizer passes its held object to Marshal.ReleaseComObject.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public class Section
    {
        /// <summary>
        /// Interop type used as the reflection target for every property read on the wrapped
        /// section.
        /// </summary>
        Type __Section;
        /// <summary>
        /// typeof(Object), used here as the reflection target when GetEnumerator is invoked on the
        /// Headers or Footers collection.
        /// </summary>
        Type __Object;
        object _section;
        public Section(object section)
        {
            // Rejecting null here means every later InvokeMember call has a target; the exception
            // carries no parameter name.
            if (section == null) { throw new ArgumentNullException(); }
            __Section = WordPIA.GetType("Microsoft.Office.Interop.Word.Section");
            __Object = typeof(Object);
            _section = section;
        }

        /// <summary>
        /// Runs at garbage collection, so the COM reference is released when the wrapper becomes
        /// unreachable rather than at a known point.
        /// </summary>
        ~Section()
        {
            Marshal.ReleaseComObject(_section);
        }

        public System.Collections.IEnumerator GetHeadersEnumerator()
        {
            // Each call reads Headers afresh, so two calls produce two independent enumerators
            // over separate collection objects.
            object Citem = __Section.InvokeMember("Headers", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._section, null, CultureInfo.InvariantCulture);
            System.Collections.IEnumerator e = (System.Collections.IEnumerator)__Object.InvokeMember("GetEnumerator", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, Citem, null, CultureInfo.InvariantCulture);
            return new HeaderFootersEnumerator(e);

        }
        public System.Collections.IEnumerator GetFootersEnumerator()
        {
            object Citem = __Section.InvokeMember("Footers", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._section, null, CultureInfo.InvariantCulture);
            System.Collections.IEnumerator e = (System.Collections.IEnumerator)__Object.InvokeMember("GetEnumerator", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, Citem, null, CultureInfo.InvariantCulture);
            return new HeaderFootersEnumerator(e);

        }
    }

    /// <summary>
    /// Current builds one Section per position and returns it on every read, so all reads of
    /// the same position share a single wrapper.
    /// </summary>
    public class SectionsEnumerator : System.Collections.Generic.IEnumerator<Section>
    {
        System.Collections.IEnumerator _enumerator;
        Section _current;

        public SectionsEnumerator(System.Collections.IEnumerator enumerator)
        {
            if (enumerator == null) { throw new ArgumentNullException(); }
            _enumerator = enumerator;
        }

        public Section Current
        {
            // The wrapper is built from the inner enumerator's current raw object on the first
            // read after a move.
            get { if (_current == null) { _current = new Section(_enumerator.Current); } return _current; }
        }

        public void Dispose()
        {
            // Only drops the reference to the inner enumerator; it neither disposes that
            // enumerator nor touches the cached Section.
            _enumerator = null;
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // Clearing the cache before advancing makes the next Current read build a wrapper for
            // the new position instead of returning the previous one.
            _current = null;
            return _enumerator.MoveNext();
        }

        public void Reset()
        {
            _current = null;
            _enumerator.Reset();
        }
    }
}
