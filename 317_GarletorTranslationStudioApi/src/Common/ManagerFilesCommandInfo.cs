namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// TS manager files command information object
    /// </summary>
    public class ManagerFilesCommandInfo: IManagerFilesCommandInfo
    {
        /// <summary>
        /// Construct <see cref="IManagerFilesCommandInfo"/> object with the specified parameters
        /// </summary>
        /// <param name="id">Command ID</param>
        /// <param name="name">Command name</param>
        /// <param name="toolTip">Command tool tip</param>
        /// <param name="group">Groups which command belongs to</param>
        /// <param name="position">Position of the command in the group</param>
        public ManagerFilesCommandInfo(string id, string name, string toolTip, ManagerFilesCommandGroup group, int position = 0)
        {
            // Every value is set once and cannot change later.
            Id = id;
            Name = name;
            ToolTip = toolTip;
            PositionInGroup = position;
            // The group is shared by reference. Groups from the factory are cached per id, so
            // commands with the same id share one group object.
            Group = group;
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
        /// The command group, command belongs to
        /// </summary>
        public ManagerFilesCommandGroup Group { get; }
        /// <summary>
        /// Position in the group, defines the position of the command relative to other commands in same group
        /// </summary>
        public int PositionInGroup { get; }
    }
}
