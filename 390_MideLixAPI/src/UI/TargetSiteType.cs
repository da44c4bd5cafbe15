namespace MideLix.API.UI
{
    /// <summary>
    /// The kind of site that a plug-in's action or ribbon group targets.
    /// </summary>
    public enum TargetSiteType
    {
        General,
        UiControl,
        FileType
    }
}
