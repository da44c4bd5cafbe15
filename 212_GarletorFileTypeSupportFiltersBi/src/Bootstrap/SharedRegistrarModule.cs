using Autofac;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Bootstrap
{
    /// <summary>
    /// The contexts the parts of one parser or writer share: one of each in a container.
    /// </summary>
    internal class SharedRegistrarModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ParserContext>().As<IParserContext>().SingleInstance();
            builder.RegisterType<WriterContext>().As<IWriterContext>().SingleInstance();
            builder.RegisterType<StylesContext>().SingleInstance();
            builder.RegisterType<ThemeContext>().SingleInstance();
            builder.RegisterType<StringItemContext>().SingleInstance();
            builder.RegisterType<SymbolFontContext>().SingleInstance();
        }
    }
}
