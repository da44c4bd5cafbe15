/*
 * Parameterless notification signature used when a term has been deleted.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces
{
    public delegate void TermDeletedHandler();
}
