// The terminology program's termbase definition wizard as Mt2022 uses it (its interop types are embedded in this
// assembly, as TermbaseDefinition11/12's are; this version's are not in the source): it shows the wizard's pages and
// hands back the definition the user made (XML, empty when the user left the wizard), its name and its description.
// Mt2022 makes it by its COM class id, which fails on a machine without the terminology program.
namespace Garletor.Tools.GlossaryConverter.TermbaseDefinition22.Interop
{
    public interface MtTermBaseDefinition
    {
        void ShowWizard();

        string GetObject();

        string GetDefinitionName();

        string GetDescription();
    }
}
