using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap.RegistrationModules;

namespace Garletor.FileTypeSupport.Filters.Xml.Bootstrap
{
	/// <summary>
	/// Builds the container of an XML file type's components: the core's services, the .NET XML
	/// implementations, and what the file type adds through RegisterAdditionalModules.
	/// </summary>
	public static class BootRegistry
	{
		public static Action<ContainerBuilder> RegisterAdditionalModules { get; set; }

		public static IContainer Configure()
		{
			var builder = new ContainerBuilder();
			builder.RegisterModule(new XmlCoreRegistrationModule());
			builder.RegisterModule(new NetFrameworkXmlRegistrationModule());
			builder.RegisterModule(new GenericXmlFilterRegistrationModule());
			RegisterAdditionalModules?.Invoke(builder);
			return builder.Build();
		}
	}
}
