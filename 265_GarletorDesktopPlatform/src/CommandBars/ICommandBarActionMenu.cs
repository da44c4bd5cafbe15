namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Command bar item that shows a menu. 
    /// The menu items must be internal IMenu and/or ICommandBarAction implementations.
    /// </summary> 
    public interface ICommandBarActionMenu:IMenu
    {
        /// <summary>
        /// When true, the submenus of this menu are shown in their large form.
        /// </summary>
        bool UseLargeSubMenus { get; set; }
    }
}
