/*
 * Adds the Excel filter's services to a dependency-injection container by running the common,
 * parser and writer registrars in turn on one instance, then returns that same container so calls
 * can be chained.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel
{
    internal static class BootRegistryExcel 
    {
        public static Container Extend(Container container) 
        {
            CommonRegistrar.Register(container);
            ExcelParserRegistrar.Register(container);
            ExcelWriterRegistrar.Register(container);

            return container;
        }
    }
}
