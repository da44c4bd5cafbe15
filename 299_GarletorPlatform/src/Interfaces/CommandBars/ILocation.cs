using System;

namespace Garletor.Platform.Interfaces.CommandBars
{
    /// <summary>
    /// A place in the command bars, given by its path and its neighbours.
    /// </summary>
    public interface ILocation
    {
        string InsertBefore { get; }

        string InsertAfter { get; }

        string Path { get; }

        /// <summary>
        /// The location attribute type this location stands for.
        /// </summary>
        Type TargetAttributeType { get; }

        uint ZIndex { get; set; }

        bool IsSeparator { get; set; }
    }
}
