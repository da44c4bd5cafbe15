namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public enum LayoutDirection
    {
        Vertical,
        Horizontal
    }
}
