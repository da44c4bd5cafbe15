/*
 * Initialize registers AutoCorrectProviderFactory with the container as the
 * IAutoCorrectProviderFactory implementation, and the other two module hooks do nothing.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.AutoCorrect.Api;

namespace Garletor.TranslationStudio.AutoCorrect
{
  [ExcludeFromCodeCoverage]
  public class AutoCorrectModule : IModule
  {
    public void Initialize(IContainer container)
    {
      container.Register<IAutoCorrectProviderFactory, AutoCorrectProviderFactory>();
    }

    public void MinimumAPIFunctionality(IContainer container)
    {
    }

    public void StartServices(IContainer container)
    {
    }
  }
}
