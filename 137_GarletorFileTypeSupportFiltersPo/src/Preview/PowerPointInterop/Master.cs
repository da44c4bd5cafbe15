/*
 * Wraps a late-bound PowerPoint master object and its interop type, which is looked up by full
 * name; a null object is rejected.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview.PowerPointInterop
{
    public class Master
    {
        private Type __Master;
        private object __master;

        public Master(object master)
        {
            if (master == null) throw (new ArgumentNullException());
            __Master = PowerPointPIA.GetType("Microsoft.Office.Interop.PowerPoint.Master");
            __master = master;
        }
    }
}
