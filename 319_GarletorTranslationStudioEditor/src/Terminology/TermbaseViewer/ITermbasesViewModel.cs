/*
 * Lists the operations a termbase view model offers: adding, saving or cancelling a term, jumping
 * to a term hit and reloading termbases.
 */
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
    interface ITermbasesViewModel
    {
        void AddTerm(ITermbaseProvider termbaseProvider, string source, string target, bool quickAdd);
        void JumpToTerm(TermHit term);
        void CancelTerm();
        void ReloadTermbases(bool forceReload = false);
        void SaveTerm();
    }
}
