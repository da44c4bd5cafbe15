/*
 * Dispatches VTT blocks to the note consumer first and then the cue consumer. A block the note
 * consumer accepts and consumes never reaches the cue consumer.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Infrastructure;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Blocks;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt
{
	internal class VttDispatchConfiguration : DispatchConfiguration<Block>
	{
		public VttDispatchConfiguration(VttCueBlockConsumer vttCueBlockConsumer, VttNoteBlockConsumer vttNoteBlockConsumer)
			: base(new List<IConsumer<Block>>
			{
			vttNoteBlockConsumer,
			vttCueBlockConsumer
			}, DispatchBehaviour.StopAtFirstSuccessfulConsumption)
		{ }
	}
}
