/*
 * Callback selecting multimedia and returning the choice as a string.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
   public delegate string OnSelectMultimedia();
}
