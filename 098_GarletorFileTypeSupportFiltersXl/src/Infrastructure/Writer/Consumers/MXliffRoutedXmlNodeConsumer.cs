/*
 * Routes each parsed XML node to a dedicated translation-unit handler and then to the inherited
 * routing between the fallback and the listed handlers. The node reaches both in every case, and
 * the translation-unit handler always sees it first.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers
{
	internal class MXliffRoutedXmlNodeConsumer : RoutedXmlNodeConsumer
	{
		private readonly IConsume<XmlNodeParsed> _translationUnitHandler;

		public MXliffRoutedXmlNodeConsumer(
			IConsume<XmlNodeParsed> fallback, 
			List<ICanConsume<XmlNodeParsed>> handlers, 
			IConsume<XmlNodeParsed> translationUnitHandler) : base(fallback, handlers)
		{
			_translationUnitHandler = translationUnitHandler;
		}

		public override void Consume(XmlNodeParsed message)
		{			
			// This call comes first, so the translation-unit handler has seen the node before any
			// routed handler or the fallback handles it.
			_translationUnitHandler.Consume(message);
			base.Consume(message);
		}
	}
}
