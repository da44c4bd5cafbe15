/*
 * Passes the container and message bus configuration straight to the base Parser. Parsing
 * behaviour comes from the configuration it receives, which is MXliffParserMessageBusConfiguration
 * in BuildFileExtractor.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff
{
	internal class MXliffParser : Parser
	{
		public MXliffParser(Container container, IMessageBusConfiguration messageBusConfiguration) 
			: base(container, messageBusConfiguration)
		{						
		}		
	}
}
