/*
 * Registers the Hunspell spell checker extension with the container; the other two module hooks do
 * nothing.
 */
using Garletor.Platform.Interfaces.DI;
using Garletor.SpellChecking.Api;

namespace Garletor.SpellChecking.Hunspell
{
    public class HunspellCheckerModule: Platform.Interfaces.DI.IModule
    {
        public void Initialize( IContainer container )
        {
            // As a singleton, all consumers share one extension and its lazily built manager.
            container.AppendCollection<ISpellCheckerExtension, HunspellSpellCheckerExtension>( Lifestyle.Singleton);
        }

        public void MinimumAPIFunctionality( IContainer container ) { }

        public void StartServices( IContainer container ) { }
    }
}
