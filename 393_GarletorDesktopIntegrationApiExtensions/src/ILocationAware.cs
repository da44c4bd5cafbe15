using System;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Names where an item goes: a location type (a default location or a ribbon group class), its
    /// order there and whether a separator comes before it.
    /// </summary>
    public interface ILocationAware
    {
        Type LocationByType { get; }

        uint ZIndex { get; }

        bool IsSeparator { get; }
    }
}
