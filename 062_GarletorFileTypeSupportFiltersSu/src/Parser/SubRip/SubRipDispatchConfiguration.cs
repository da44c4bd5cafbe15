/*
 * Dispatch setup for SubRip blocks with a single consumer, SubRipBlockConsumer, so a block is
 * either handled by it or not handled at all.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubRip
{
	internal class SubRipDispatchConfiguration : DispatchConfiguration<Block>
	{
		public SubRipDispatchConfiguration(SubRipBlockConsumer subRipBlockConsumer)
			: base(new List<IConsumer<Block>>
			{
			subRipBlockConsumer
			},
				DispatchBehaviour.StopAtFirstSuccessfulConsumption)
		{ }
	}
}
