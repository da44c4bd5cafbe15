/*
 * Declares an empty public class that holds no members or default locations.
 */
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.IntegrationApi.DefaultLocations
{
    public class StudioDefaultContextMenus
    {
    }
}
