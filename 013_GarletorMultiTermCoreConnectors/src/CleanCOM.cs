namespace Garletor.MultiTerm.Core.Connectors
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Releases a COM object by decrementing its reference count.
    /// </summary>
    public static class CleanCOM
    {
        /// <summary>
        /// Null and Release
        /// </summary>
        public static void NAR(object o)
        {
            try
            { Marshal.ReleaseComObject(o); }
            catch
            { }
            finally
            { o = null; }
        }
    }
}
