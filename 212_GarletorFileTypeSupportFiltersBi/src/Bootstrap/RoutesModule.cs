using Autofac;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Writer;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Bootstrap
{
    /// <summary>
    /// The dispatcher and the handlers of its messages: rows for the parser, paragraph units for the writer's
    /// target and comment cells. The parser and the writer register the routes they take.
    /// </summary>
    internal class RoutesModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Dispatcher>().As<IDispatcher>().As<IMessagePublisher>().SingleInstance();
            builder.RegisterType<RowProcessor>();
            builder.RegisterType<TargetCellWriter>();
            builder.RegisterType<CommentCellWriter>();
        }
    }
}
