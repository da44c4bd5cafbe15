namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// How large a plug-in's item is drawn; the values match the platform's first action sizes.
    /// </summary>
    public enum DisplayType
    {
        Default,
        ImageOnly,
        Normal,
        Large
    }
}
