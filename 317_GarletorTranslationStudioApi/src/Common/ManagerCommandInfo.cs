using MenuControlComboBox = Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// TS manager command information object
    /// </summary>
    public class ManagerCommandInfo: IManagerCommandInfo
    {
        /// <summary>
        /// A command of the selected projects: it is offered for a project.
        /// </summary>
        public ManagerCommandInfo(string id, string name, string toolTip, int positionInGroup)
            : this(id, name, toolTip, positionInGroup, MenuControlComboBox.IsFor.Project)
        {
        }

        /// <summary>
        /// Plain value holder with every value fixed at construction. PositionInGroup orders the
        /// command relative to others in the same group.
        /// </summary>
        public ManagerCommandInfo(string id, string name, string toolTip, int positionInGroup, MenuControlComboBox.IsFor targetLocation)
        {
            Id = id;
            Name = name;
            ToolTip = toolTip;
            // Orders the command within its group relative to other commands; it is not an
            // absolute index.
            PositionInGroup = positionInGroup;
            TargetLocation = targetLocation;
        }

        /// <summary>
        /// The command ID
        /// </summary>
        public string Id { get; }
        /// <summary>
        /// The command name
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// The command tooltip
        /// </summary>
        public string ToolTip { get; }
        /// <summary>
        /// Position in the group, defines the position of the command relative to other commands in same group
        /// </summary>
        public int PositionInGroup { get; }
        /// <summary>
        /// Target location for the command. Which part of TS is the command supposed to go in
        /// </summary>
        public MenuControlComboBox.IsFor TargetLocation { get; }
    }
}
