namespace Drarovex.Groupware.DataObjects {
    
    /// <summary>
    /// The filter settings of a project, as kept with its translation memory settings.
    /// </summary>
    public class ProjectFilterSettingsType {
    }
}
