namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
    /// <summary>
    /// A delegate called when the applet has been loaded.
    /// </summary>
    public delegate void OnAppletLoadedHandler();
}
