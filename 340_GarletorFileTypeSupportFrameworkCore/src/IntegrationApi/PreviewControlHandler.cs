namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Handles an event of a preview control (a selection changed in it, a view in it was activated or closed).
    /// </summary>
    public delegate void PreviewControlHandler(IInteractivePreviewComponent component);
}
