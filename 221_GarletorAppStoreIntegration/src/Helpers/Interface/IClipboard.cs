/*
 * Puts text on the clipboard through a single replaceable method.
 */
namespace Garletor.AppStoreIntegration.Helpers.Interface
{
    public interface IClipboard
    {
        void SetText(string text);
    }
}
