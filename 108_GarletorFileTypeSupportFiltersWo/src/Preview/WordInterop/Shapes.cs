/*
 * Wraps a Word shapes collection through reflection, giving its count and an enumerator of Shape
 * wrappers. ShapesEnumerator adapts the collection's non-generic enumerator, building a new Shape
 * wrapper on every read of Current with no caching, so two reads at one position give two distinct
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public class Shapes
    {
        Type __Shapes;
        object _shapes;

        public Shapes(object shapes)
        {
            if (shapes == null) { throw new ArgumentNullException(); }
            __Shapes = WordPIA.GetType("Microsoft.Office.Interop.Word.Shapes");
            _shapes = shapes;
        }

        public System.Collections.IEnumerator GetShapesEnumerator()
        {
            // GetEnumerator is invoked on the collection through the interop type, and the result
            // is cast to the non-generic IEnumerator.
            System.Collections.IEnumerator e = (System.Collections.IEnumerator)__Shapes.InvokeMember("GetEnumerator", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, _shapes, null, CultureInfo.InvariantCulture);
            // A null enumerator is passed on as a null return, because the ShapesEnumerator
            // constructor rejects null.
            if(e != null)
            {
                return new  ShapesEnumerator(e);
            }
            return null;
        }

        public int Count
        {
            get
            {
                object Citem = __Shapes.InvokeMember("Count", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._shapes, null, CultureInfo.InvariantCulture);
                // Unboxed directly to int, so a differently typed result throws
                // InvalidCastException.
                return (int)Citem;
            }
        }
    }

    internal class ShapesEnumerator : System.Collections.Generic.IEnumerator<Shape>
    {
        System.Collections.IEnumerator _enumerator;

        public ShapesEnumerator(System.Collections.IEnumerator enumerator)
        {
            if (enumerator == null) { throw new ArgumentNullException(); }
            _enumerator = enumerator;
        }

        public Shape Current
        {
            // Every read allocates a fresh Shape, so callers that need one wrapper per position
            // should store the result.
            get { return new Shape(_enumerator.Current); }
        }

        public void Dispose()
        {
            // Only drops the inner enumerator reference; it does not dispose it.
            _enumerator = null;
        }

        object System.Collections.IEnumerator.Current
        {
            get { return new Shape(_enumerator.Current); }
        }

        public bool MoveNext()
        {
            return _enumerator.MoveNext();
        }

        public void Reset()
        {
            _enumerator.Reset();
        }
    }
}
