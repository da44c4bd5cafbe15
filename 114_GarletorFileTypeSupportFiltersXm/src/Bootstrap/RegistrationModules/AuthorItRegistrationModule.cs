/*
 * Autofac module that runs the base loading, then registers the Author-IT sniffer, parser and
 * writer as their concrete types.
 */
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Bootstrap.RegistrationModules
{
  internal class AuthorItRegistrationModule : Module
  {
    protected override void Load(ContainerBuilder builder)
    {
      base.Load(builder);
      builder.RegisterType<AuthorItFileSniffer>();
      builder.RegisterType<AuthorItParser>();
      builder.RegisterType<AuthorItWriter>();
    }
  }
}
