using System;

namespace MideLix.API.UI.View
{
    /// <summary>
    /// Describes a plug-in's view part before it is made: the view it goes in and its class.
    /// </summary>
    public interface IViewPartMetaData
    {
        string Id { get; }

        /// <summary>
        /// The id of the host view the part goes in; "*" for every view.
        /// </summary>
        string TargetViewId { get; }

        string Title { get; }

        string Description { get; }

        /// <summary>
        /// The full name of the icon's manifest resource in the assembly of <see cref="ViewPartType"/>.
        /// </summary>
        string Icon { get; }

        Type ViewPartType { get; }
    }
}
