/*
 * Holds only a field name, a public field that stays null until assigned.
 */
namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler
{
    internal sealed class FieldAssignment
    {
        public string FieldName;

        public FieldAssignment()
        {
        }
    }
}
