namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public enum LayoutDirection
    {
        Vertical,
        Horizontal,
        // The name the editor's navigation group uses for its actions stacked in rows.
        TwoRows = Vertical
    }
}
