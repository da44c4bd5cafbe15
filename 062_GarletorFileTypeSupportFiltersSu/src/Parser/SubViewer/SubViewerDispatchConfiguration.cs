/*
 * Dispatch setup for SubViewer blocks with a single consumer, SubViewerBlockConsumer; any block it
 * does not accept or consume is left unhandled.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubViewer
{
	internal class SubViewerDispatchConfiguration : DispatchConfiguration<Block>
	{
		public SubViewerDispatchConfiguration(SubViewerBlockConsumer subViewerBlockConsumer)
			: base(new List<IConsumer<Block>>
			{
			subViewerBlockConsumer
			}, DispatchBehaviour.StopAtFirstSuccessfulConsumption)
		{ }
	}
}
