namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
    /// <summary>
    /// A delegate to specify the zoom factor on default layout.
    /// </summary>
    public delegate void SetZoomForDefaultLayout(int zoom);
}
