/*
 * Holds a media payload as Base64 text plus its file extension, both empty by default.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerTerminologyClient
{
    public class MultimediaObject
    {
        public string Base64Data { get; set; } = string.Empty;
        public string Extension { get; set; } = string.Empty;
    }
}
