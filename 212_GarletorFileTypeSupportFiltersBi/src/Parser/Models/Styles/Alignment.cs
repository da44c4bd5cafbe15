/*
 * Alignment holds no data; Default returns a new instance on each call.
 */
namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles
{
    class Alignment
    {
        public static Alignment Default => new Alignment();
    }
}
