/*
 * Wraps a single Word shape object through reflection, reading its count, name and numeric type,
 * and reaching its group items and text frame. GroupItems and TextFrame are the only reads guarded
 * by try/catch: any failure there yields null, while the other property reads let exceptions from
 * InvokeMember propagate. Group items are returned through ShapesEnumerator, so each nested shape
 * arrives as another Shape wrapper.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public class Shape
    {
        Type __Shape;
        object _shape;

        public Shape(object shapes)
        {
            if (shapes == null) { throw new ArgumentNullException(); }
            __Shape = WordPIA.GetType("Microsoft.Office.Interop.Word.Shape");
            _shape = shapes;
        }

        /// <summary>
        /// Reads the Count property on the shape itself and unboxes it straight to int.
        /// </summary>
        public int Count
        {
            get
            {
                object Citem = __Shape.InvokeMember("Count", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._shape, null, CultureInfo.InvariantCulture);
                return (int)Citem;
            }
        }

        public string Name
        {
            get
            {
                object Citem = __Shape.InvokeMember("Name", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._shape, null, CultureInfo.InvariantCulture);
                return (string)Citem;
            }
        }

        /// <summary>
        /// Returns null, not an empty enumerator, when GroupItems is null, its GetEnumerator yields
        /// null or anything throws; callers must check for null before iterating.
        /// </summary>
        public System.Collections.IEnumerator GetShapesEnumerator()
        {
            try
            {
                object Citem = __Shape.InvokeMember("GroupItems", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._shape, null, CultureInfo.InvariantCulture);
                if (Citem != null)
                {
                    // Uses the runtime type of the returned collection as the reflection target
                    // instead of a looked-up interop type.
                    System.Collections.IEnumerator e = (System.Collections.IEnumerator)Citem.GetType().InvokeMember("GetEnumerator", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, Citem, null, CultureInfo.InvariantCulture);
                    if (e != null)
                    {
                        return new ShapesEnumerator(e);
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Any exception while reading TextFrame is swallowed and null is returned, the same as
        /// when the property itself is null.
        /// </summary>
        public TextFrame TextFrame
        {
            get
            {
                try
                {
                    object Citem = __Shape.InvokeMember("TextFrame", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._shape, null, CultureInfo.InvariantCulture);
                    if(Citem != null)
                    {
                        return new TextFrame(Citem);
                    }
                }
                catch (Exception)
                {
                }
                return null;
            }
        }

        public int Type
        {
            get
            {
                // Returned as a raw int with no mapping to a named shape type.
                object Citem = __Shape.InvokeMember("Type", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, this._shape, null, CultureInfo.InvariantCulture);
                return (int)Citem;
            }
        }
    }
}
