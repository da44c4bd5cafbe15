/*
 * Builds the dependency container by hooking the Author-IT registration module into the shared XML
 * filter boot registry.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Bootstrap.RegistrationModules;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Bootstrap
{
	internal static class AuthorItBootRegistry
	{
		public static IContainer Configure()
		{
			// The hook is assigned before Configure is called so that the module can take part.
			BootRegistry.RegisterAdditionalModules = builder => builder.RegisterModule(new AuthorItRegistrationModule());
			return BootRegistry.Configure();
		}
	}
}
