namespace Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox
{
    /// <summary>
    /// Where in the studio a manager command belongs: which selection or place of the projects and files
    /// views its menu entry is offered for.
    /// </summary>
    public enum IsFor
    {
        Both,
        Project,
        Single,
        File,
        Files,
        FileBased,
        Package,
        Open,
        Active,
        ActionsBased,
        SangMetalWarrior
    }
}
