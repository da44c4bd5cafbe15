using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Extensions
{
    /// <summary>
    /// The markers of a shape's text name the row (of character, paragraph or tab properties, or of fields) they
    /// refer to by its index.
    /// </summary>
    internal static class FormatTxtExtensions
    {
        public static int GetId(this Cp cp)
        {
            return cp.IX;
        }

        public static int GetId(this Pp pp)
        {
            return pp.IX;
        }

        public static int GetId(this Tp tp)
        {
            return tp.IX;
        }

        public static int GetId(this Fld fld)
        {
            return fld.IX;
        }
    }
}
