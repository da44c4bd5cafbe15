/*
 * Builds three independent Autofac containers: one for sniffing, one for parsing and one for
 * writing. The parsing container gets the parser, two services shared within that container, and
 * the consumers and dispatch configurations for SubRip, WebVTT and SubViewer. Each dispatch
 * configuration takes its consumers as constructor parameters, so Autofac can only build it
 * because those consumer types are registered in the same module. The VTT content processing
 * context is also one object per container, so every component resolved from that container that
 * asks for it gets the same instance.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubRip;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubRip.Content;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubViewer;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Blocks;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.RubyText;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Unknown;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Voice;
using Garletor.FileTypeSupport.Filters.Subtitles.Sniffer;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Bootstrap
{
	internal static class BootRegistry
	{
		/// <summary>
		/// The container holds only SubtitlesSniffer, so parser or writer types cannot be resolved
		/// from it.
		/// </summary>
		public static IContainer ConfigureForSniffing()
		{
			var builder = new ContainerBuilder();
			builder.RegisterType<SubtitlesSniffer>();
			return builder.Build();
		}

		/// <summary>
		/// Each call builds a new container, so SingleInstance registrations below are shared only
		/// within the container returned by that call, not across calls.
		/// </summary>
		public static IContainer ConfigureForParsing()
		{
			var builder = new ContainerBuilder();
			builder.RegisterModule(new ParserRegistrationModule());
			return builder.Build();
		}

		public static IContainer ConfigureForWriting()
		{
			var builder = new ContainerBuilder();
			builder.RegisterModule(new WriterRegistrationModule());
			return builder.Build();
		}
	}

	internal class ParserRegistrationModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);
			builder.RegisterType<SubtitlesParser>();
			// SingleInstance gives one object per container; every component that depends on these
			// services shares it.
			builder.RegisterType<GarletorFrameworkService>().SingleInstance();
			builder.RegisterType<GarletorOutputService>().SingleInstance();
			RegisterSubRipComponents(builder);
			RegisterVttComponents(builder);
			RegisterSubViewerComponents(builder);
		}

		private static void RegisterSubRipComponents(ContainerBuilder builder)
		{
			// These use the default registration, so every resolve of a dispatch configuration
			// gets freshly built consumers injected into its constructor.
			builder.RegisterType<SubRipDispatchConfiguration>();
			builder.RegisterType<SubRipBlockConsumer>();
			builder.RegisterType<SubRipContentProcessor>();
		}

		private static void RegisterVttComponents(ContainerBuilder builder)
		{
			builder.RegisterType<VttDispatchConfiguration>();
			builder.RegisterType<VttCueBlockConsumer>();
			builder.RegisterType<VttNoteBlockConsumer>();

			builder.RegisterType<VttContentDispatchConfig>();
			// One context per container, which lets the VTT content consumers resolved from that
			// container share the same object.
			builder.RegisterType<VttContentProcessingContext>().SingleInstance();

			// The order in which consumers are registered has no effect on dispatch order; that
			// order is fixed by the list in VttContentDispatchConfig's constructor.
			builder.RegisterType<UnknownVttPlaceholderConsumer>();
			builder.RegisterType<VttVoicePlaceholderConsumer>();
			builder.RegisterType<VttRubyPlaceholderConsumer>();
			builder.RegisterType<VttRubyTextPlaceholderConsumer>();

			builder.RegisterType<UnknownVttPairedTagConsumer>();
			builder.RegisterType<VttVoicePairedTagConsumer>();
			builder.RegisterType<VttFormattingPairedTagConsumer>();
			builder.RegisterType<VttRubyPairedTagConsumer>();
			builder.RegisterType<VttRubyTextPairedTagConsumer>();

			builder.RegisterType<VttTextConsumer>();
		}

		private static void RegisterSubViewerComponents(ContainerBuilder builder)
		{
			builder.RegisterType<SubViewerDispatchConfiguration>();
			builder.RegisterType<SubViewerBlockConsumer>();
		}
	}
}
