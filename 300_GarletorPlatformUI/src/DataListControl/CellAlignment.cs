namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Members take implicit values 0 to 2, so an unset field means Left.
    /// </summary>
    public enum CellAlignment
    {
        Left,
        Center,
        Right
    }
}
