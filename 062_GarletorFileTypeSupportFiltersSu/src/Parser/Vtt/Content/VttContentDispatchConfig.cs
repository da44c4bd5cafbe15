/*
 * Routes each VTT content token to the first consumer in a fixed list that accepts it and returns
 * true from Consume. The list tries plain text first, then the voice, ruby and ruby-text
 * placeholder consumers, then the unknown placeholder consumer, then the voice, formatting, ruby
 * and ruby-text paired-tag consumers, and finally the unknown paired-tag consumer. Because
 * dispatch stops at the first success, list position decides which consumer wins a token that
 * several would accept, and each Unknown consumer sits at the end of its group.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Infrastructure;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.RubyText;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Unknown;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Voice;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content
{
	internal class VttContentDispatchConfig : DispatchConfiguration<IToken>
	{
		/// <summary>
		/// The constructor parameter order differs from the list order; only the list order below
		/// governs dispatch.
		/// </summary>
		public VttContentDispatchConfig(
			UnknownVttPairedTagConsumer unknownVttPairedTagConsumer,
			VttFormattingPairedTagConsumer vttFormattingPairedTagConsumer,
			UnknownVttPlaceholderConsumer unknownVttPlaceholderConsumer,
			VttTextConsumer vttTextConsumer,
			VttVoicePlaceholderConsumer vttVoicePlaceholderConsumer,
			VttVoicePairedTagConsumer vttVoicePairedTagConsumer,
			VttRubyPlaceholderConsumer vttRubyPlaceholderConsumer,
			VttRubyTextPlaceholderConsumer vttRubyTextPlaceholderConsumer,
			VttRubyPairedTagConsumer vttRubyPairedTagConsumer,
			VttRubyTextPairedTagConsumer vttRubyTextPairedTagConsumer)
			: base(new List<IConsumer<IToken>>()
			{
			vttTextConsumer,
			vttVoicePlaceholderConsumer,
			vttRubyPlaceholderConsumer,
			vttRubyTextPlaceholderConsumer,
			unknownVttPlaceholderConsumer,
			vttVoicePairedTagConsumer,
			vttFormattingPairedTagConsumer,
			vttRubyPairedTagConsumer,
			vttRubyTextPairedTagConsumer,
			unknownVttPairedTagConsumer,
			}, DispatchBehaviour.StopAtFirstSuccessfulConsumption)
		{ }
	}
}
