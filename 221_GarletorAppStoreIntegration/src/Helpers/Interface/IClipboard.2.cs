/*
 * Abstraction over the clipboard that exposes only SetText.
 */
namespace Garletor.AppStoreIntegration.Helpers.Interface
{
    public interface IClipboard
    {
        void SetText(string text);
    }
}
