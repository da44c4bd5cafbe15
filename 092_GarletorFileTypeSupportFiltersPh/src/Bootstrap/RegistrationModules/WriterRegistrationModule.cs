using Autofac;
using Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Photoshop.Services.Writer;
using Garletor.FileTypeSupport.Filters.Photoshop.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Bootstrap.RegistrationModules
{
    /// <summary>
    /// The writers (the Photoshop file and its picture for the preview), the writer's context and the services that
    /// turn a translated paragraph unit back into the text portions of its layer.
    /// </summary>
    internal class WriterRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<PhotoshopWriter>().As<IBilingualWriter>();
            builder.RegisterType<PhotoshopPreviewWriter>();
            builder.RegisterType<WriterContext>().SingleInstance();
            builder.RegisterType<TextPortionProcessor>();
            builder.RegisterType<FormattingGroupToTextPortionStyleMapper>();
        }
    }
}
