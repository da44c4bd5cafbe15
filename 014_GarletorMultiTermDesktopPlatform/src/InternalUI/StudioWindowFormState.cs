namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The state of the main window's form.
    /// </summary>
    public enum StudioWindowFormState
    {
        Normal,
        Minimized,
        Maximized
    }
}
