namespace MideLix.API.UI
{
    /// <summary>
    /// How a plug-in's action is drawn on a ribbon or bar.
    /// </summary>
    public enum ActionSize
    {
        ButtonAndText,
        Icon,
        Text,
        Large
    }
}
