/*
 * Autofac module that registers the sniffer, the bilingual parser and writer, and the Excel writer
 * under their interfaces.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Sniffer;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Bootstrap
{
    /// <summary>
    /// The file type's components: its sniffer, parser and writer.
    /// </summary>
    internal class ExcelModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // No lifetime is given, so Autofac's default applies: each resolve creates a new
            // instance.
            builder.RegisterType<ExcelSniffer>().As<INativeFileSniffer>();
            builder.RegisterType<BilingualExcelParser>().As<IBilingualParser>();
            builder.RegisterType<BilingualExcelWriter>().As<IBilingualWriter>();
            builder.RegisterType<ExcelWriter>().As<IExcelWriter>();
        }
    }
}
