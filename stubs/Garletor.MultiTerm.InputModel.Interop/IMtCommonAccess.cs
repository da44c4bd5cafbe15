// Stand-in for the terminology engine's inputmodel interop (a native host that isn't here): IMtCommonAccess, the
// access the engine's catalog object components share: connect to a termbase, show the wizard, and give or take the
// object's name, description and XML. Only the members its callers use.
namespace Garletor.MultiTerm.InputModel.Interop
{
    public interface IMtCommonAccess
    {
        void InitConnection(object Termbase, string TermbaseName, et_Processing Option);

        bool ShowWizardIsOK();

        string GetDefinitionName();

        string GetObject();

        string GetDescription();
    }
}
