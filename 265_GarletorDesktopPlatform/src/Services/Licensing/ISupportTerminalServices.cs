/*
 * Exposes a settable terminal-services switch and a read-only permission flag.
 */
namespace Garletor.Desktop.Platform.Services.Licensing
{
    public interface ISupportTerminalServices
    {
        bool IsTerminalServicesEnabled { get; set; }
        bool AllowTerminalServices { get; }
    }
}
