// Stand-in for the terminology engine's termbase definition wizard interop (a native host that isn't here):
// MtTermBaseDefinition, the wizard that shows its pages and hands back the termbase definition the user made (XML,
// empty when the user left it), its name and its description.
namespace Garletor.MultiTerm.TermBaseDefinition.Interop
{
    public interface MtTermBaseDefinition
    {
        void ShowWizard();

        string GetObject();

        string GetDefinitionName();

        string GetDescription();
    }
}
