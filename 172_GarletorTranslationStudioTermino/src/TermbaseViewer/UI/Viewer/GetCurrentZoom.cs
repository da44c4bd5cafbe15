/*
 * Callback returning the current zoom value as an integer.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
   public delegate int GetCurrentZoom();
}
