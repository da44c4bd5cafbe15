/*
 * Callback saving the file at a path and returning an integer result.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
   public delegate int OnSaveMultimedia(string filePath);
}
