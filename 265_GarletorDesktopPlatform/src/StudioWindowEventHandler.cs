namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Handles an event of a studio window.
    /// </summary>
    public delegate void StudioWindowEventHandler(IStudioWindow window);
}
