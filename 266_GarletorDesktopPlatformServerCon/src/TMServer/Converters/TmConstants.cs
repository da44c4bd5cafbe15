/*
 * Holds the shared string key IsProjectTm for converter code.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    internal class TmConstants
    {
        internal const string IsProjectTmKey = "IsProjectTm";
    }
}
