/*
 * Contract for objects that expose a single Release operation.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer
{
    public interface ISupportRelease
    {
        void Release();
    }
}
