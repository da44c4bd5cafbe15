/*
 * Registers the subtitles writer, the preview writer, their paragraph visitors and the writer
 * service with Autofac. Only the writer service is shared as a single instance per container.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer.Preview;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Bootstrap
{
    internal class WriterRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // register SubtitlesWriter
            builder.RegisterType<SubtitlesWriter>();

            // register preview writer
            builder.RegisterType<SubtitlesPreviewWriter>();

            // register WriterService
            builder.RegisterType<WriterService>().SingleInstance();

            // Without SingleInstance, these visitors get Autofac's default per-dependency
            // lifetime, so each resolve builds a fresh one.
            builder.RegisterType<ParagraphWriterVisitor>();
            builder.RegisterType<ParagraphPreviewWriterVisitor>();
        }
    }
}
