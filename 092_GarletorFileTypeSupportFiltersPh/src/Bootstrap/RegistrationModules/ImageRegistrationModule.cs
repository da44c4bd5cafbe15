/*
 * Autofac module that wires up the Photoshop filter's components. Load registers the sniffer, one
 * shared in-memory message bus and the quick-tag builder, then calls RegisterServices.
 * RegisterServices makes the framework container a single shared instance and exposes each of its
 * properties as its own service, so consumers get whatever was set on that one container.
 */
using System;
using Autofac;

using Garletor.FileTypeSupport.Filters.Photoshop.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Photoshop.QuickInsert;
using Garletor.FileTypeSupport.Filters.Photoshop.Services;
using Garletor.FileTypeSupport.Filters.Photoshop.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Bootstrap.RegistrationModules
{
	internal class ImageRegistrationModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

			builder.RegisterType<PhotoshopSniffer>().As<INativeFileSniffer>();
			// SingleInstance gives every component that resolves IMessageBus the same bus
			// instance.
			builder.RegisterType<InMemoryMessageBus>().As<IMessageBus>().SingleInstance();
			builder.RegisterType<PhotoshopQuickTagBuilder>();

			RegisterServices(builder);
		}

		private void RegisterServices(ContainerBuilder builder)
		{
			builder.RegisterType<FileSystemService>();
			builder.RegisterType<FrameworkContainer>().As<IFrameworkContainer>().SingleInstance();
			// Each lambda reads the container property when a consumer resolves it, not at
			// registration, so the property must be set on the shared container first.
			builder.Register(c => c.Resolve<IFrameworkContainer>().Output).As<Func<FileTypeSupport.Framework.BilingualApi.IBilingualContentHandler>>();
			builder.Register(c => c.Resolve<IFrameworkContainer>().MessageReporter).As<Func<FileTypeSupport.Framework.BilingualApi.IBilingualContentMessageReporter>>();
			builder.Register(c => c.Resolve<IFrameworkContainer>().ItemFactory).As<Func<FileTypeSupport.Framework.BilingualApi.IDocumentItemFactory>>();
			builder.Register(c => c.Resolve<IFrameworkContainer>().FileProperties).As<Func<FileTypeSupport.Framework.BilingualApi.IFileProperties>>();
			builder.Register(c => c.Resolve<IFrameworkContainer>().PropertiesFactory).As<Func<IPropertiesFactory>>();
			builder.Register(c => c.Resolve<IFrameworkContainer>().ProgressReporter).As<Parser.IProgressReporter>();
		}
	}
}
