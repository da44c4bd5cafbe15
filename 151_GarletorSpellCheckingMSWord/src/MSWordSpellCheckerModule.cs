/*
 * Registers the Word spell checker as one more entry in the container's collection of
 * spell-checker extensions, as a single shared instance; the module's other two stages do nothing.
 */
using Garletor.Platform.Interfaces.DI;
using Garletor.SpellChecking.Api;
using Microsoft.Extensions.Logging;

namespace Garletor.SpellChecking.MSWord
{
    public class MSWordSpellCheckerModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.AppendCollection<ISpellCheckerExtension, MSSpellCheckerExtension>(Lifestyle.Singleton);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
            
        }

        public void StartServices(IContainer container)
        {
           
        }
    }
}
