/*
 * Passes the container and message bus configuration straight to the base Writer. In
 * BuildFileGenerator it receives MXliffWriterMessageBussConfiguration, so that configuration
 * decides which consumers handle the writer messages.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff
{
	internal class MXliffWriter : Writer
	{
        public MXliffWriter(Container container, IMessageBusConfiguration messageBusConfiguration) : base(container, messageBusConfiguration)
        {
        }
	}
}
