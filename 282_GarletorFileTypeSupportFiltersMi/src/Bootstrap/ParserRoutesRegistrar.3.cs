/*
 * Gives ParserRoutesRegistrar a public parameterless constructor whose body is empty.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    partial class ParserRoutesRegistrar
    {
        public ParserRoutesRegistrar()
        {
        }
    }
}
