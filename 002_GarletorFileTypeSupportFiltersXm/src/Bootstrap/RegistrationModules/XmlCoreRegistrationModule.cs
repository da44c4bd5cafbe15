using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap.MessageBus;
using Garletor.FileTypeSupport.Filters.Xml.Core;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Services;

namespace Garletor.FileTypeSupport.Filters.Xml.Bootstrap.RegistrationModules
{
	/// <summary>
	/// Registers the filter core's consumers, contexts and services, one instance each in a
	/// container (a component builder builds a container for each component), and the framework
	/// services the parser fills in.
	/// </summary>
	internal class XmlCoreRegistrationModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

			builder.RegisterAssemblyTypes(typeof(XmlParserRulesContext).Assembly)
				.Where(IsService)
				.AsSelf()
				.SingleInstance();

			builder.RegisterType<EntityMarkerConversionService>().As<IEntityMarkerConversionService>().SingleInstance();
			builder.RegisterType<FileSystemService>().As<IFileSystemService>().SingleInstance();
			builder.RegisterType<FileEncodingService>().As<IFileEncodingService>().SingleInstance();
			builder.RegisterType<InMemoryMessageBus>().As<IMessageBus>().SingleInstance();
			builder.RegisterType<Common.DtdSettingsImporter.DtdParser>().SingleInstance();

			builder.RegisterType<FrameworkContainer>().As<IFrameworkContainer>().SingleInstance();
			builder.RegisterType<GarletorFrameworkService>().As<IGarletorFrameworkService>().SingleInstance();
			builder.Register(c => c.Resolve<IFrameworkContainer>().PublishSubcontent).As<Core.EmbeddedContent.IPublishSubcontent>();

			builder.RegisterType<ParserMessageBusConfigurator>();
			builder.RegisterType<WriterMessageBusConfigurator>();
		}

		/// <summary>
		/// The core's classes that do work: not its nodes, messages or settings importers.
		/// </summary>
		private static bool IsService(Type type)
		{
			var ns = type.Namespace ?? string.Empty;
			return !ns.StartsWith("Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes", StringComparison.Ordinal)
				&& !ns.StartsWith("Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings", StringComparison.Ordinal)
				&& !ns.StartsWith("Garletor.FileTypeSupport.Filters.Xml.Settings", StringComparison.Ordinal)
				&& !typeof(IMessage).IsAssignableFrom(type)
				&& type != typeof(XmlNamespace);
		}
	}
}
