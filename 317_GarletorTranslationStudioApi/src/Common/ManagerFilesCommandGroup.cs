using System.Windows.Media;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Represents a commands group for a view. Group has an optional group header.
    /// </summary>
    public class ManagerFilesCommandGroup : ITopologicalSortable
    {
        /// <summary>
        /// Specifies the command group ID
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Specifies the command group title
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// Icon for the command group. Command group title has to be present for this to be read
        /// </summary>
        public DrawingImage Icon { get; set; }

        /// <summary>
        /// Determines whether this group has a header
        /// </summary>
        public bool HasGroupHeader => Title != null;

        /// <inheritdoc />
        public string InsertAfter { get; }

        /// <inheritdoc />
        public string InsertBefore { get; }

        /// <inheritdoc />
        public int Priority { get; set; }

        /// <summary>
        /// Constructs an object with specified parameters
        /// </summary>
        /// <param name="groupId">ID of the group</param>
        /// <param name="groupTitle">group title</param>
        /// <param name="insertAfter">Specifies the id of the command group after which to insert this group</param>
        /// <param name="insertBefore">Specifies the id of the command group before which to insert this group</param>
        public ManagerFilesCommandGroup(string groupId, string groupTitle, string insertAfter, string insertBefore)
        {
            // Id is what InsertAfter and InsertBefore of other groups refer to when groups are
            // ordered.
            Id = groupId;
            // A null title means the group has no header, and the factory then gives it no icon.
            Title = groupTitle;
            // Either neighbour id may be null when the group has no ordering constraint on that
            // side.
            InsertAfter = insertAfter;
            InsertBefore = insertBefore;
        }
    }
}
