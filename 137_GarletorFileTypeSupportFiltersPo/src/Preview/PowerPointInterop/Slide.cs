/*
 * Wraps a late-bound PowerPoint Slide COM object, invoking Select and reading SlideNumber by
 * reflection on the interop type looked up by name.
 */
using System;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview.PowerPointInterop
{
    public class Slide
    {
        private Type __Slide;
        private object __slide;

        public Slide(object slide)
        {
            if (slide == null) throw (new ArgumentNullException());
            __Slide = PowerPointPIA.GetType("Microsoft.Office.Interop.PowerPoint.Slide");
            __slide = slide;
        }

        public void Select()
        {
            __Slide.InvokeMember("Select",
                BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                null, __slide, null);
        }
        
        public int SlideNumber
        {
            get{object o = __Slide.InvokeMember("SlideNumber",
                    BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public,
                    null, __slide, null);
                // The reflected property comes back boxed, so this cast unboxes it and throws
                // InvalidCastException if the value is not an int.
                return (int)o;
                }
        }
        
    }
}
