using Autofac;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Bootstrap.RegistrationModules
{
    /// <summary>
    /// Registers the parser's and the writer's services behind their interfaces; each resolve gives a new instance,
    /// and the state they share lives in the single-instance contexts.
    /// </summary>
    internal class ServiceRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // parser
            builder.RegisterType<GarletorFrameworkService>().As<IGarletorFrameworkService>();
            builder.RegisterType<ParagraphUnitOutputService>().As<IParagraphUnitOutputService>();
            builder.RegisterType<SubContentPublisherService>().As<ISubContentPublisherService>();

            // writer
            builder.RegisterType<MatchingBlockService>().As<IMatchingBlockService>();
            builder.RegisterType<AutoClonedTagPairService>().As<IAutoClonedTagPairService>();
            builder.RegisterType<QuickTagService>().As<IQuickTagService>();
            builder.RegisterType<UrlExtractorService>().As<IUrlExtractorService>();
        }
    }
}
