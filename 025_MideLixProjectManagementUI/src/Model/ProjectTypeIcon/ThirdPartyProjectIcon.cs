namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// A third party's project, shown with the icon file its provider gives.
    /// </summary>
    public class ThirdPartyProjectIcon : IProjectTypeIcon
    {
        public ThirdPartyProjectIcon(string iconPath)
        {
            IconPath = iconPath;
        }

        public string IconPath { get; }
    }
}
